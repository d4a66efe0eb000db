/// <summary>
/// Holds one timed callback, which AnimationControl fires once the current clip's normalizedTime
/// reaches CallBackNormalizeTime.
/// </summary>
public class AnimationPlayEvent
{
    public delegate void CallBack();

    public CallBack CallBackMethod;

    public float CallBackNormalizeTime;

    public void SetEvent(float normalizeTime, CallBack callback)
    {
        CallBackMethod = callback;
        CallBackNormalizeTime = normalizeTime;
    }




}
