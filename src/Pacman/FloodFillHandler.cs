namespace Pacman
{
    /// <summary>
    /// What a flood fill does after visiting a cell: expand its neighbours, leave it unexpanded,
    /// or stop the whole fill.
    /// </summary>
    public enum FFResult
    {
        Continue,
        Skip,
        Break
    }

    public delegate FFResult FloodFillHandler(int x, int y);
}
