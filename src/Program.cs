/*
 * Runs a 4 by 4 game in the console. Two numbers are placed and the board is drawn, then each
 * arrow key becomes a move on the core. Only when that move reports a change is another number
 * added and the board redrawn. The loop never ends on its own.
 */
using System;

namespace Console2048
{
    class Program
    {
        static void Main(string[] args) {
            GameCore core = new GameCore(4, 4);
            core.GenerateNumber();
            core.GenerateNumber();
            Draw(core.Map);
            while (true)
            {
                switch (Console.ReadKey(true).Key)
                {
                    case ConsoleKey.UpArrow:
                        core.Move(MoveDirection.Up);
                        break;
                    case ConsoleKey.DownArrow:
                        core.Move(MoveDirection.Down);
                        break;
                    case ConsoleKey.LeftArrow:
                        core.Move(MoveDirection.Left);
                        break;
                    case ConsoleKey.RightArrow:
                        core.Move(MoveDirection.Right);
                        break;
                    default:
                        // Goes back to reading a key without checking IsChange, so other keys
                        // never add a number or redraw.
                        continue;
                }
                if (core.IsChange) {
                    core.GenerateNumber();
                    Draw(core.Map);
                }
            }
        }
        private static void Draw(int[,] map) {
            Console.Clear();
            for (int r = 0; r < map.GetLength(0); r++)
            {
                for (int c = 0; c < map.GetLength(1); c++)
                {
                    Console.Write("{0,6}", map[r, c]);
                }
                Console.WriteLine();
            }
        }
    }
}
