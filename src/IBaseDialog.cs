/// <summary>
/// 面板的非泛型接口，供UIManager统一管理
/// </summary>
public interface IBaseDialog
{
    /// <summary>
    /// This spelling is the one that implementers must match.
    /// </summary>
    bool IsVisble { get; }
    /// <summary>
    /// UIManager stores each dialog under this key.
    /// </summary>
    UIDialogType DialogType { get; }
    /// <summary>
    /// UIManager.HideAllDialog calls this on every registered dialog.
    /// </summary>
    void Hide();
}
