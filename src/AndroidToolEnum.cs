/// <summary>
/// Lists the tool modes, with None as the default zero value.
/// </summary>
public enum AndroidToolEnum {
  None,
  VideoClick,
}
