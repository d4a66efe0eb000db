/*
 * Builds an AnimationData array from the config tables. The path runs from the config id to its
 * AnimationConfigContent, then to its include ids and the matching AnimationDataConfigContent
 * rows, and finally to a clip loaded from Resources for each row.
 */
using System.Collections.Generic;
using UnityEngine;

public class AnimationMoudleHelper
{
    public static AnimationData[] GetAnimationDatasByAnimationConfig(int animConfigId)
    {
        AnimationConfigContent animConfig = UtilsTools.FindAnimationConfigContent(animConfigId);
        // Result order follows the data table, not the order of the include ids.
        List<AnimationDataConfigContent> animDataConfigs = FindAnimDataConfigsByListIncludeId(animConfig.ListAnimationDataIncludeId);
        AnimationData[] animDatas = new AnimationData[animDataConfigs.Count];
        for (int i = 0; i < animDataConfigs.Count; i++)
        {
            AnimationClip clip = LoadAnimationClip(animDataConfigs[i].AnimationPath, animDataConfigs[i].ClipName);
            animDatas[i] = new AnimationData(clip, animDataConfigs[i]);
        }
        return animDatas;
    }

    public static AnimationClip LoadAnimationClip(string animPath, string clipName)
    {
        // Loads every clip under the path and keeps the first one with a matching name. A missing
        // clip throws instead of returning null.
        AnimationClip[] clips = Resources.LoadAll<AnimationClip>(animPath);
        for (int i = 0; i < clips.Length; i++)
        {
            if (clips[i].name == clipName)
            {
                return clips[i];
            }
        }
        throw new System.Exception("资源文件夹：" + animPath + "找不到动画名称为：" + clipName);
    }

    public static List<AnimationDataConfigContent> FindAnimDataConfigsByListIncludeId(List<int> listIncludeId)
    {
        List<AnimationDataConfigContent> results = new List<AnimationDataConfigContent>();
        ContentManager manager = ContentManager.Instance;
        List<AnimationDataConfigContent> animDatas = ContentManager.Instance.DataToList<AnimationDataConfigContent>(manager.DicAnimationDataConfigContents);
        for (int i = 0; i < animDatas.Count; i++)
        {
            // Matches are added once per occurrence in the list, so a repeated include id adds the
            // same row twice.
            for (int j = 0; j < listIncludeId.Count; j++)
            {
                if (animDatas[i].IncludeId == listIncludeId[j])
                {
                    results.Add(animDatas[i]);
                }
            }
        }
        return results;
    }
}
