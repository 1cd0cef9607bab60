namespace Main.ViewModel
{
    /// <summary>
    /// One operator a search condition can use: the operation and the text shown for it.
    /// </summary>
    public class QueryOperator
    {
        public QueryOperator(OperationEnum operation, string title)
        {
            Operation = operation;
            Title = title;
        }

        public OperationEnum Operation { get; private set; }

        public string Title { get; private set; }

        public override string ToString()
        {
            return Title;
        }
    }
}
