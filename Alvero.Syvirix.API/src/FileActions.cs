namespace Alvero.Syvirix.API
{
    /// <summary>
    /// What a file record or batch does to the receiver's copy.
    /// </summary>
    public enum FileActions : byte
    {
        Inst_Add,
        Inst_Edit,
        Inst_Request,
        Inst_Delete
    }
}
