/// <summary>
/// Keeps one AlneNorSdk for the process. It is created and initialised on the first read of
/// Instance, with a double-checked lock around the creation.
/// </summary>
public class AlneNorSdkManager
{
    /// <summary>  
    /// 定义一个static变量来保存类的实例  
    /// </summary>  
    private static AlneNorSdkManager _instace = null;

    /// <summary>  
    /// 定义一个标识确保线程同步  
    /// </summary>  
    private static readonly object _lock = new object();

    AlneNorSdk _curAlneNorSdk = null;

    public static AlneNorSdkManager Instance
    {
        get
        {
            //如果类的实例不存在则创建，否则直接返回  
            if (_instace == null)
            {
                lock (_lock)
                {
                    if (_instace == null)
                    {
                        _instace = new AlneNorSdkManager();
                        // Init builds the AlneNorSdk and runs its Init, so CurAlneNorSdk is
                        // already set when Instance returns.
                        _instace.Init();
                    }
                }
            }
            return _instace;
        }
    }

    /// <summary>
    /// Build has an empty body; calling it through Instance only causes the manager to be created.
    /// </summary>
    public void Build()
    {
    }

    void Init()
    {
        _curAlneNorSdk = new AlneNorSdk();
        _curAlneNorSdk.Init();
    }

    public AlneNorSdk CurAlneNorSdk
    {
        get
        {
            return _curAlneNorSdk;
        }
    }
}
