/// <summary>
/// Selects the input scheme; members start at 1, so no member has value zero.
/// </summary>
public enum ControlMode
{
    simple = 1,
    touch = 2
}
