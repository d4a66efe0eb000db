/*
 * Fills one row of a club ranking list. ClubRankInfoItemData puts two sources into the same
 * fields. A rival club record gets its flag, colour and localized name from the club content
 * table. The player's save data already carries these and marks the row as the player's own.
 * ScoreCompare orders such rows by score, highest first, and SetCom writes a row with the rank
 * number passed in by the caller, lighting the highlight only for the player's club.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ClubRankInfoItem : BaseComponet {
   
    private Text _txtRankNum;
  
    private Text _txtClubName;
  
    private Text _txtClubLv;
 
    private Text _txtClubRank;
  
    private Text _txtClubScore;
  
    private Image _imgClubFlag;
   
    private Image _imgClubColor;
   
    private Text _txtLvTitle;
  
    private GameObject _goImgBright;

    public ClubRankInfoItem(UIComType type, Transform father)
        : base(type, father)
    { }
    public override void Init()
    {
        base.Init();
        _txtRankNum = ComTran.Find("TxtRanking").GetComponent<Text>();
        _imgClubColor = ComTran.Find("IconClubFlag").GetComponent<Image>();
        _imgClubFlag = ComTran.Find("IconClubFlag/ClubLogo").GetComponent<Image>();
        _txtClubName = ComTran.Find("TxtClubName").GetComponent<Text>();
        _txtClubLv = ComTran.Find("TxtLevel/Level").GetComponent<Text>();
        _txtClubRank = ComTran.Find("TxtRank").GetComponent<Text>();
        _txtClubScore = ComTran.Find("TxtRank/Rank").GetComponent<Text>();
        _txtLvTitle = ComTran.Find("TxtLevel").GetComponent<Text>();
        _goImgBright = ComTran.Find("ImgBright").gameObject;
    }


    #region public methods
    /// <summary>
    /// rankNum is shown exactly as given and is not derived from the data, so the caller must pass
    /// positions that match the order the rows were sorted into.
    /// </summary>
    public void SetCom(int rankNum, ClubRankInfoItemData data)
    {
        _txtLvTitle.text = LanguageManager.Instance.GetValue(1009003);
        _txtRankNum.text = rankNum.ToString();
        _txtClubLv.text = data.Lv.ToString();
        _txtClubName.text = data.Name;
        _txtClubRank.text = LanguageManager.Instance.GetValue(1009014);
        _txtClubScore.text = data.Score.ToString();
        _imgClubFlag.sprite = UITools.LoadSprite(data.PathClubFlag);
        _imgClubColor.sprite = UITools.LoadSprite(data.PathClubColor);
        // Only the save-data constructor sets IsPlayerClub to true, so the highlight marks the
        // player's own row and no rival row.
        if (data.IsPlayerClub) {
            _goImgBright.SetActive(true);
        } else {
            _goImgBright.SetActive(false);
        }
        
    }

    public override void Recycle()
    {
        base.Recycle();
    }

    #endregion


}

public class ClubRankInfoItemData {
  
    public string PathClubFlag;
 
    public string PathClubColor;
   
    public string Name;
   
    public int Lv;
    
    public int Score;
   
    public bool IsPlayerClub;

    /// <summary>
    /// Only ClubId, ClubLv and Score are read from the rival record; flag, colour and name all come
    /// from the ClubContent found by that id.
    /// </summary>
    public ClubRankInfoItemData(JsonEnemyClubInfo jsonEnemyClubInfo) {
        ClubContent clubContent = ContentManager.Instance.FindContent<ClubContent>(jsonEnemyClubInfo.ClubId, ContentManager.Instance.DicClubContents);
        PathClubFlag = clubContent.LogoIconPath;
        PathClubColor = clubContent.BottomColorPath;
        Name = LanguageManager.Instance.GetValue(clubContent.NameId);
        Lv = jsonEnemyClubInfo.ClubLv;
        Score = jsonEnemyClubInfo.Score;
        IsPlayerClub = false;
    }

    /// <summary>
    /// The name is taken from save data as stored, without a language lookup, unlike the rival
    /// constructor.
    /// </summary>
    public ClubRankInfoItemData(JsonSaveData jsonSaveData) {
        PathClubFlag = jsonSaveData.ClubLogoIconPath;
        PathClubColor = jsonSaveData.ClubColorPath;
        Name = jsonSaveData.ClubName;
        Lv = jsonSaveData.ClubLv;
        Score = jsonSaveData.ClubScore;
        IsPlayerClub = true;
    }

    
    /// <summary>
    /// Compares y against x, which reverses the natural order: scores 50 and 80 sort as 80 then 50,
    /// and equal scores compare as 0.
    /// </summary>
    public class ScoreCompare : IComparer<ClubRankInfoItemData>
    {
        public int Compare(ClubRankInfoItemData x, ClubRankInfoItemData y)
        {
            return y.Score.CompareTo(x.Score);
        }
    }
}
