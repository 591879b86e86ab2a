namespace Console2048
{
    /// <summary>
    /// A cell of the board: its row index and its column index.
    /// </summary>
    class Location
    {
        int rIndex;
        int cIndex;
        public int RIndex { get { return rIndex; } }
        public int CIndex { get { return cIndex; } }
        public Location(int rIndex, int cIndex) {
            this.rIndex = rIndex;
            this.cIndex = cIndex;
        }
    }
}
