/*
 * Tests GameCore by writing cells straight into Map, calling Move or GenerateNumber, then
 * comparing whole boards and IsChange. Cell turns a line number and a position counted from the
 * side tiles move toward into board coordinates, so one pair of lines is checked in all four
 * directions.
 */
using Xunit;

namespace Console2048.Tests
{
    public class GameCoreTests
    {
        // Cell i of line k (a row, or a column for Up and Down), counted from the side the tiles
        // move toward.
        static (int r, int c) Cell(MoveDirection md, int k, int i) {
            switch (md)
            {
                case MoveDirection.Left: return (k, i);
                case MoveDirection.Right: return (k, 3 - i);
                case MoveDirection.Up: return (i, k);
                // Down counts from the bottom row: for k = 1, i = 0 this gives (3, 1), just as
                // Right gives (1, 3).
                default: return (3 - i, k);
            }
        }

        [Theory]
        [InlineData(MoveDirection.Up)]
        [InlineData(MoveDirection.Down)]
        [InlineData(MoveDirection.Left)]
        [InlineData(MoveDirection.Right)]
        internal void MoveSlidesAndMergesEachPairOnceTowardThatSide(MoveDirection md) {
            GameCore core = new GameCore(4, 4);
            int[][] lines = { new[] { 2, 2, 4, 8 }, new[] { 2, 0, 2, 8 } };
            // In 2,2,4,8 the 2s merge into a 4 that does not merge again with the next 4, giving
            // 4,4,8,0; in 2,0,2,8 the gap closes first, so the 2s still merge.
            int[][] merged = { new[] { 4, 4, 8, 0 }, new[] { 4, 8, 0, 0 } };
            int[,] expected = new int[4, 4];
            for (int k = 0; k < 2; k++)
                for (int i = 0; i < 4; i++) {
                    (int r, int c) = Cell(md, k + 1, i);
                    core.Map[r, c] = lines[k][i];
                    expected[r, c] = merged[k][i];
                }

            core.Move(md);

            Assert.Equal(expected, core.Map);
            Assert.True(core.IsChange);
        }

        [Fact]
        public void MoveThatChangesNothingLeavesBoardAndClearsIsChange() {
            GameCore core = new GameCore(4, 4);
            core.Map[0, 0] = 2;
            core.Map[0, 1] = 4;
            core.Map[3, 3] = 2;
            // Down moves the 2 and the 4 to the bottom row, so this move changes the board and the
            // second Down has nothing to slide.
            core.Move(MoveDirection.Down);
            Assert.True(core.IsChange);
            int[,] before = (int[,])core.Map.Clone();

            core.Move(MoveDirection.Down);

            Assert.Equal(before, core.Map);
            Assert.False(core.IsChange);
        }

        [Fact]
        public void GenerateNumberFillsOneEmptyCellAndNothingOnAFullBoard() {
            GameCore core = new GameCore(4, 4);
            for (int i = 0; i < 16; i++)
                core.Map[i / 4, i % 4] = 8 << (i % 2);
            core.Map[0, 1] = 0;
            core.Map[2, 3] = 0;
            int[,] before = (int[,])core.Map.Clone();

            core.GenerateNumber();

            int changed = 0;
            for (int i = 0; i < 16; i++)
                if (core.Map[i / 4, i % 4] != before[i / 4, i % 4]) {
                    Assert.Equal(0, before[i / 4, i % 4]);
                    Assert.Contains(core.Map[i / 4, i % 4], new[] { 2, 4 });
                    changed++;
                }
            Assert.Equal(1, changed);

            core.GenerateNumber();
            int[,] full = (int[,])core.Map.Clone();
            core.GenerateNumber();
            Assert.Equal(full, core.Map);
        }
    }
}
