namespace GenericParsing {
  /// <summary>
  /// Used to indicate the state of the parser.
  /// </summary>
  public enum ParserState {
    /// <summary>
    /// The parser does not have a data source.
    /// </summary>
    NoDataSource,

    /// <summary>
    /// The parser is ready to parse.
    /// </summary>
    Ready,

    /// <summary>
    /// The parser is currently parsing.
    /// </summary>
    Parsing,

    /// <summary>
    /// The parser has finished parsing.
    /// </summary>
    Finished
  }
}
