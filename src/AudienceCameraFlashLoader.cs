/*
 * Plays audience camera flashes at random moments while switched on. Init splits the children into
 * tagged spawn points and a template flash object, then builds six flash units from the template
 * when one exists. Update counts down a batch of random timers. As each timer expires it fires one
 * flash with a random unit at a random point. Once every timer in the batch has fired, it draws a
 * new batch.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 不定时的闪光灯
/// </summary>
public class AudienceCameraFlashLoader : MonoBehaviour {

    private bool isFlashVisble;//是否处于闪光状态

    //闪光灯单元
    private List<AudienceCameraFlash> _listCameraFlash = new List<AudienceCameraFlash>();

    //闪光时间
    private List<float> _listFlashTime = new List<float>();

    //生成闪光灯的位置
    private List<Transform> _listFlashPos = new List<Transform>();

    private const float FLASH_TIME_MAX = 5f;
    private const float FLASH_TIME_MIN = 0.5f;
    private const int FLASH_COUNT_MAX = 6;
    private const int FLASH_COUNT_MIN = 1;

    /// <summary>
    /// 安装闪光组件
    /// </summary>
    public static AudienceCameraFlashLoader Build(GameObject father)
    {
        AudienceCameraFlashLoader cameraFlashLoader = father.AddComponent<AudienceCameraFlashLoader>();
        cameraFlashLoader.Init();
        return cameraFlashLoader;
    }

    private void Init() {
        isFlashVisble = false;
        GameObject cameraObject = null;
        //处理要创建闪光灯的节点
        foreach (Transform tran in transform)
        {
            // Tagged children become spawn points; of the other children, the last one iterated is
            // kept as the template.
            if (tran.tag == Tags.CameraFlashPos)
            {
                _listFlashPos.Add(tran);
                continue;
            }
            cameraObject = tran.gameObject;
        }

        if (cameraObject != null)
        {
            //初始化有一定数量的闪光灯
            for (int i = 0; i < 5; i++)
            {
                // Five copies plus the template itself give six units; with no untagged child the
                // list stays empty and every flash request is skipped.
                GameObject obj = UtilsTools.CopyCreateGameObject(cameraObject, transform);
                AudienceCameraFlash flash = AudienceCameraFlash.Build(obj);
                _listCameraFlash.Add(flash);
            }
            AudienceCameraFlash c = AudienceCameraFlash.Build(cameraObject);
            _listCameraFlash.Add(c);
        }
    }

    private void Update()
    {
        if (!isFlashVisble)
        {
            return;
        }
        // Iterating backwards lets expired timers be removed by index without skipping the next
        // entry.
        for (int i = _listFlashTime.Count - 1; i >= 0; i--)
        {
            _listFlashTime[i] -= Time.deltaTime;

            if (_listFlashTime[i] < 0)
            {
                RandomFlashOneTime();
                //摧毁掉可以播出
                _listFlashTime.RemoveAt(i);
            }
        }
        //没有播放项时加载
        if (_listFlashTime.Count == 0)
        {
            ReloadFlashTime();
        }
    }


    public void OpenFlash()
    {
        isFlashVisble = true;
    }

    public void CloseFlash()
    {
        // Timers are kept, so reopening resumes the countdowns where they stopped.
        isFlashVisble = false;
    }

    private void RandomFlashOneTime()
    {
        if (_listFlashPos.Count == 0)
        {
            return;
        }
        //在一个点闪一次
        int posCode = Random.Range(0, _listFlashPos.Count);
        if (_listCameraFlash.Count > 0)
        {
            int cameraCode = Random.Range(0, _listCameraFlash.Count);
            _listCameraFlash[cameraCode].Flash(_listFlashPos[posCode]);
        }
    }

    private void ReloadFlashTime()
    {
        //一次加载几个闪光灯
        int randomCount = Random.Range(FLASH_COUNT_MIN, FLASH_COUNT_MAX);
        for (int i = 0; i < randomCount; i++)
        {
            float flashTime = Random.Range(FLASH_TIME_MIN, FLASH_TIME_MAX);
            _listFlashTime.Add(flashTime);
        }
    }

}
