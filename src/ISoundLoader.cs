/// <summary>
/// 音效加载接口
/// </summary>
public interface ISoundLoader
{
    /// <summary>
    /// 音效编号
    /// </summary>
    int Code { get; }

    /// <summary>
    ///  初始化编号
    /// </summary>
    /// <param name="code"></param>
    void InitCode(int code);

    /// <summary>
    /// Sounds are addressed by integer id here, separately from the loader's own Code set through
    /// InitCode.
    /// </summary>
    void OrderSound(int id);

    void Play(int id, float delay);

    void Stop(int id);
}
