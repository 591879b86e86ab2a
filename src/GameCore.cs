/*
 * Implements the board logic of a 2048-style grid. Each move copies one row or column at a time
 * into a scratch array, oriented so tiles slide toward index 0, merges equal neighbours there and
 * writes the result back. Move snapshots the grid first and sets IsChange by comparing the grid
 * afterwards. GenerateNumber then drops a 2 or 4 into a random empty cell. The scratch arrays, the
 * locations list and the snapshot are fields reused on every call, so calls on one instance must
 * not overlap.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Console2048
{
    class GameCore
    {
        int[,] map;
        /// <summary>
        /// Sized to the column count; holds one row during a left or right move. moveUDArr below is
        /// sized to the row count and holds one column.
        /// </summary>
        int[] moveLRArr ;
        int[] moveUDArr;
        int[] clearTempArr;
        List<Location> locations;
        Location location;
        Random rand;
        bool isChange;
        public bool IsChange { get { return isChange; } }
        int[,] originalMap;
        int row;
        int column;
        public int[,] Map
        {
            get { return map; }
        }
        public GameCore(int row, int column) {
            this.row = row;
            this.column = column;
            map = new int[row, column];
            moveLRArr = new int[map.GetLength(1)];
            moveUDArr = new int[map.GetLength(0)];
            locations = new List<Location>(row * column);
            rand = new Random();
            originalMap = new int[row, column];
        }
        /// <summary>
        /// Packs the tiles, then merges adjacent equal pairs left to right, zeroing the right-hand
        /// tile so it cannot merge again. For example, [2,2,2,0] packs unchanged, becomes [4,0,2,0]
        /// and repacks to [4,2,0,0].
        /// </summary>
        private void Merge(int[] mergeArr) {
            ClearZero(mergeArr);
            for (int i = 0; i < mergeArr.Length-1; i++)
            {
                if (mergeArr[i] != 0&&mergeArr[i]==mergeArr[i+1]) {
                    mergeArr[i] += mergeArr[i + 1];
                    mergeArr[i + 1] = 0;
                }
            }
            ClearZero(mergeArr);
        }
        /// <summary>
        /// Shifts non-zero values toward index 0 in their original order and fills the tail with
        /// zeros, writing back into the same array. A new temp array is allocated on each call.
        /// </summary>
        private void ClearZero(int[] ints) {
            int index = 0;
            clearTempArr = new int[ints.Length];

            for (int i = 0; i < ints.Length; i++)
            {
                if (ints[i] != 0)
                    clearTempArr[index++] = ints[i];               
            }
            for (int i = 0; i < ints.Length; i++)
            {
                 ints[i] = clearTempArr[i];
            }
        }
        private void MoveLeft() {
            for (int r = 0; r < map.GetLength(0); r++)
            {
                for (int c = 0; c < moveLRArr.Length; c++)
                {
                    moveLRArr[c] = map[r, c];
                }
                Merge(moveLRArr);
                for (int c = 0; c < moveLRArr.Length; c++)
                {
                    map[r, c] = moveLRArr[c] ;
                }
            }
            
        }
        private void MoveRight()
        {
            for (int r = 0; r < map.GetLength(0); r++)
            {
                for (int c = 0; c < moveLRArr.Length; c++)
                {
                    // Reverses the row so the rightmost tile sits at index 0, merges, and then
                    // reverses back. For example, [0,2,0,2] becomes [2,0,2,0], then [4,0,0,0], and
                    // is written back as [0,0,0,4].
                    moveLRArr[moveLRArr.Length -c-1] = map[r, c];
                }
                Merge(moveLRArr);
                for (int c = 0; c < moveLRArr.Length; c++)
                {
                    map[r, c] = moveLRArr[moveLRArr.Length - c - 1];
                }
            }
        }
        private void MoveUp()
        {
            for (int c = 0; c < map.GetLength(1); c++)
            {
                for (int r = 0; r < moveUDArr.Length; r++)
                {
                    moveUDArr[r] = map[r, c];
                }
                Merge(moveUDArr);
                for (int r = 0; r < moveUDArr.Length; r++)
                {
                    map[r, c] = moveUDArr[r];
                }
            }

        }
        private void MoveDown()
        {
            for (int c = 0; c < map.GetLength(1); c++)
            {
                for (int r = 0; r < moveUDArr.Length; r++)
                {
                    // Same reversal trick as MoveRight, applied to a column so tiles slide toward
                    // the bottom row.
                    moveUDArr[moveUDArr.Length-r-1] = map[r, c];
                }
                Merge(moveUDArr);
                for (int r = 0; r < moveUDArr.Length; r++)
                {
                    map[r, c] = moveUDArr[moveUDArr.Length-r-1];
                }
            }

        }
        public void Move(MoveDirection md) {
            isChange = false;
            // The direction methods change map in place, so the snapshot must be taken first.
            // Array.Copy walks the two-dimensional arrays in row-major order across all cells.
            Array.Copy(map, originalMap, map.Length);
            switch (md)
            {
                case MoveDirection.Left:
                    this.MoveLeft();
                    break;
                case MoveDirection.Right:
                    this.MoveRight();
                    break;
                case MoveDirection.Up:
                    this.MoveUp();
                    break;
                case MoveDirection.Down:
                    this.MoveDown();
                    break;
            }
            // Stops at the first differing cell. IsChange stays false only if the move left every
            // cell as it was.
            for (int r = 0; r <originalMap.GetLength(0); r++)
            {
                for (int c = 0; c < originalMap.GetLength(1); c++)
                {
                    if (map[r, c] != originalMap[r, c]) {
                        isChange = true;
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds the list of empty cells from scratch on each call.
        /// </summary>
        private void CountZero() {
            locations.Clear();
            for (int r = 0; r < map.GetLength(0); r++)
            {
                for (int c = 0; c < map.GetLength(1); c++)
                {
                    if (map[r, c]==0)
                        locations.Add(new Location(r, c));
                    
                }
            }
        }

        public void GenerateNumber() {
            
            CountZero();
            // On a full grid nothing is placed.
            if (locations.Count > 0) {
                location = locations[rand.Next(0, locations.Count)];
                // rand.Next(0, 10) yields 0 to 9, so a 4 appears with one-in-ten odds, otherwise a
                // 2.
                map[location.RIndex, location.CIndex] = rand.Next(0, 10) == 1 ? 4 : 2; 
                }
            
        }
    }
    enum MoveDirection { 
        Up=0,Down,Left,Right
    }
}
