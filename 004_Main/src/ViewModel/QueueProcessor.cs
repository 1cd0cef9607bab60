namespace Main.ViewModel
{
    /// <summary>
    /// Type of MainWindowViewModel._queueProcessor, the processor of the Queue table's entries.
    /// Nothing in the program creates one or calls a member of it.
    /// </summary>
    public class QueueProcessor
    {
    }
}
