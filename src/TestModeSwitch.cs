/*
 * Flag set in the inspector that TestMode reads in Start to turn the test panel on.
 */
using UnityEngine;

public class TestModeSwitch : MonoBehaviour
{
    [SerializeField]
    private bool _isOpenTestMode;

    public bool IsOpenTestMode
    {
        get
        {
            return _isOpenTestMode;
        }
    }
}
