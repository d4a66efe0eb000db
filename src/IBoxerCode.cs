/// <summary>
/// Gives read-only access to an integer boxer code.
/// </summary>
public interface IBoxerCode
{
    int BoxerCode { get; }
}
