namespace GenericParsing {
  /// <summary>
  /// Specifies the type of the field (either the fields are delimited by a character or they are fixed width).
  /// </summary>
  public enum FieldType {
    /// <summary>
    /// Delimited has value 0, so it is the default field type.
    /// </summary>
    Delimited,
    FixedWidth
  }
}
