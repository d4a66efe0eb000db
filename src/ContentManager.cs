/*
 * Loads every configuration table once, on the first read of Instance. A persistent GameObject is
 * created, and Init reads each bundled CSV resource through LoadData and ReadDateTableToDic. Each
 * row becomes a new BaseContent subclass that fills itself in FormatTxtData and is stored under
 * its Id. Callers then read the dictionaries through the Dic properties, with FindContent and
 * DataToList as lookup helpers, and tables are never reloaded after Init. A missing resource, an
 * unparsable cell or a repeated Id throws out of Init, so the exception surfaces at whichever call
 * first touched Instance.
 */
using System.Collections.Generic;
using UnityEngine;
using StarSharp;
using System.IO;
using System;
using Actors.Boxer;

/// <summary>
/// 游戏表格数据管理类
/// </summary>
public class ContentManager: MonoBehaviour {
    /// <summary>
    /// Holds the one instance the Instance getter creates; nothing in this class clears it.
    /// </summary>
    private static ContentManager _instance = null;

    /// <summary>
    /// Only used to serialize creation in the Instance getter.
    /// </summary>
    private static readonly object _lock = new object();

    public static ContentManager Instance {
        get {
            // The unlocked check keeps later reads cheap; the second check inside the lock stops
            // two threads that both saw null from each building a manager.
            if ( _instance == null ) {
                lock ( _lock ) {
                    if ( _instance == null ) {
                        GameObject go = new GameObject( "(Singleton)ContentManager" );
                        // DontDestroyOnLoad keeps the holder object, and so every loaded table,
                        // alive across scene loads.
                        DontDestroyOnLoad( go );
                        _instance = go.AddComponent<ContentManager>();
                        // Init loads all tables synchronously, so the first caller of Instance
                        // pays the whole CSV parsing cost in that call.
                        _instance.Init();
                    }
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// 特效配置数据
    /// </summary>
    private Dictionary<int, FxConfigContent> _dicFxConfigContents = new Dictionary<int, FxConfigContent>(); //Unity特效数据列表
    /// <summary>
    /// Like every Dic property in this class, this returns the dictionary itself rather than a
    /// copy, so an Add or Remove by any caller changes the table for all others.
    /// </summary>
    public Dictionary<int, FxConfigContent> DicFxConfigContents { get { return _dicFxConfigContents; } }

    /// <summary>
    /// 动作配置读取
    /// </summary>
    private Dictionary<int, AnimationConfigContent> _dicAnimationConfigContents = new Dictionary<int, AnimationConfigContent>();
    public Dictionary<int, AnimationConfigContent> DicAnimationConfigContents { get { return _dicAnimationConfigContents; } }

    /// <summary>
    /// 动作数据配置读取
    /// </summary>
    private Dictionary<int, AnimationDataConfigContent> _dicAnimationDataConfigContents = new Dictionary<int, AnimationDataConfigContent>();
    public Dictionary<int, AnimationDataConfigContent> DicAnimationDataConfigContents { get { return _dicAnimationDataConfigContents; } }

    //拳手配置
    private Dictionary<int, BoxerContent> _dicBoxerContents = new Dictionary<int, BoxerContent>(); //拳手数据
    public Dictionary<int, BoxerContent> DicBoxerContents { get { return _dicBoxerContents; } }

    //拳套皮肤
    private Dictionary<int, GlovesSkinContent> _dicGlovesSkinContents = new Dictionary<int, GlovesSkinContent>(); //拳套皮肤数据
    public Dictionary<int, GlovesSkinContent> DicGlovesSkinContents { get { return _dicGlovesSkinContents; } }

    //拳套配置
    private Dictionary<int, GloveContent> _dicGlovesContents = new Dictionary<int, GloveContent>(); //拳套数据
    public Dictionary<int, GloveContent> DicGlovesContents { get { return _dicGlovesContents; } }

    //护裆配置
    private Dictionary<int, ShortContent> _dicShortsContents = new Dictionary<int, ShortContent>(); //护裆数据
    public Dictionary<int, ShortContent> DicShortsContents { get { return _dicShortsContents; } }

    /// <summary>
    /// 俱乐部配置
    /// </summary>
    private Dictionary<int, ClubContent> _dicClubContents = new Dictionary<int, ClubContent>(); //俱乐部数据列表
    public Dictionary<int, ClubContent> DicClubContents { get { return _dicClubContents; } }

    /// <summary>
    /// 俱乐部经验配置
    /// </summary>
    private Dictionary<int, ClubExpContent> _dicClubExpContents = new Dictionary<int, ClubExpContent>();
    public Dictionary<int, ClubExpContent> DicClubExpContents { get { return _dicClubExpContents; } }

    //机器人数据
    private Dictionary<int, EnemyClubCreateContent> _dicEnemyClubCreateContents = new Dictionary<int, EnemyClubCreateContent>(); //机器人数据数据
    public Dictionary<int, EnemyClubCreateContent> DicEnemyClubCreateContents { get { return _dicEnemyClubCreateContents; } }
    //俱乐部创建配置
    private Dictionary<int, ClubCreateConfigContent> _dicClubCreateConfigContents = new Dictionary<int, ClubCreateConfigContent>(); //创建的俱乐部数据
    public Dictionary<int, ClubCreateConfigContent> DicClubCreateConfigContents { get { return _dicClubCreateConfigContents; } }

    /// <summary>
    /// 机器人名称
    /// </summary>
    private Dictionary<int, EnemyNameContent> _dicEnemyNameContents = new Dictionary<int, EnemyNameContent>();
    public Dictionary<int, EnemyNameContent> DicEnemyNameContents { get { return _dicEnemyNameContents; } }

    /// <summary>
    /// 排名每日奖励表
    /// </summary>
    private Dictionary<int, RankScoreAwardContent> _dicRankScoreAwardContents = new Dictionary<int, RankScoreAwardContent>(); //排名分数奖励数据
    public Dictionary<int, RankScoreAwardContent> DicRankScoreAwardContents { get { return _dicRankScoreAwardContents; } }

    /// <summary>
    /// 道具数据
    /// </summary>
    private Dictionary<int, ItemContent> _dicItemContents = new Dictionary<int, ItemContent>(); //道具数据
    public Dictionary<int, ItemContent> DicItemContents { get { return _dicItemContents; } }

    /// <summary>
    ///奖励数据列表
    /// </summary>
    private Dictionary<int, AwardListContent> _dicAwardListContents = new Dictionary<int, AwardListContent>();
    public Dictionary<int, AwardListContent> DicAwardListContents { get { return _dicAwardListContents; } }

    /// <summary>
    /// 比赛入场券消耗表
    /// </summary>
    private Dictionary<int, CompetitionCostContent> _dicCompetitionCostContents = new Dictionary<int, CompetitionCostContent>(); //比赛入场券消耗数据
    public Dictionary<int, CompetitionCostContent> DicCompetitionCostContents { get { return _dicCompetitionCostContents; } }

    /// <summary>
    /// 充值列表
    /// </summary>
    private Dictionary<int, RechargeListContent> _dicRechargeListContents = new Dictionary<int, RechargeListContent>(); //充值信息
    public Dictionary<int, RechargeListContent> DicRechargeListContents { get { return _dicRechargeListContents; } }

    //声音文件表
    private Dictionary<int, SoundContent> _dicSoundContents = new Dictionary<int, SoundContent>();
    public Dictionary<int, SoundContent> DicSoundContents { get { return _dicSoundContents; } }

    //机器人AI表
    private Dictionary<int, EnemyAiContent> _dicEnemyAiContents = new Dictionary<int, EnemyAiContent>(); //机器人AI数据
    public Dictionary<int, EnemyAiContent> DicEnemyAiContents { get { return _dicEnemyAiContents; } }

    //机器人属性表
    private Dictionary<int, EnemyPropertyContenet> _dicEnemyPropertyContenets = new Dictionary<int, EnemyPropertyContenet>(); //机器人属性数据
    public Dictionary<int, EnemyPropertyContenet> DicEnemyPropertyContenets { get { return _dicEnemyPropertyContenets; } }

    //云补充值表
    private Dictionary<int, LorroFenPayProductContent> _dicLorroFenPayProductContents = new Dictionary<int, LorroFenPayProductContent>(); //云补充值表
    public Dictionary<int, LorroFenPayProductContent> DicLorroFenPayProductContents { get { return _dicLorroFenPayProductContents; } }

    //奇讯支付表
    private Dictionary<int, AlneNorPayProductContent> _dicAlneNorPayProductContents = new Dictionary<int, AlneNorPayProductContent>(); //奇讯支付物品
    public Dictionary<int, AlneNorPayProductContent> DicAlneNorPayProductContents { get { return _dicAlneNorPayProductContents; } }


    /// <summary>
    /// Each assignment replaces the empty dictionary from the field initializer. Tables load top to
    /// bottom, and an exception from one stops the method, so tables after it keep their empty
    /// initial dictionaries.
    /// </summary>
    private void Init() {
        // Paths are relative to a Resources folder and carry no file extension, as Resources.Load
        // requires.
        _dicFxConfigContents = LoadData<FxConfigContent>("Data/FxConfig");
        _dicAnimationConfigContents = LoadData<AnimationConfigContent>("Data/AnimationConfig");
        _dicAnimationDataConfigContents = LoadData<AnimationDataConfigContent>("Data/AnimationsDataConfig");

        _dicBoxerContents = LoadData<BoxerContent>("Data/Boxer");
        _dicGlovesSkinContents = LoadData<GlovesSkinContent>("Data/GlovesSkin");
        _dicGlovesContents = LoadData<GloveContent>("Data/Gloves");
        _dicShortsContents = LoadData<ShortContent>("Data/Shorts");
        _dicClubContents = LoadData<ClubContent>("Data/Club");
        _dicClubExpContents = LoadData<ClubExpContent>("Data/ClubExp");
        _dicEnemyClubCreateContents = LoadData<EnemyClubCreateContent>("Data/EnemyClubCreate");
        _dicClubCreateConfigContents = LoadData<ClubCreateConfigContent>("Data/ClubCreateConfig");
        _dicEnemyNameContents = LoadData<EnemyNameContent>("Data/EnemyName");

        _dicRankScoreAwardContents = LoadData<RankScoreAwardContent>("Data/RankScoreAward");
        _dicItemContents = LoadData<ItemContent>("Data/Item");
        _dicAwardListContents = LoadData<AwardListContent>("Data/AwardList");
        _dicCompetitionCostContents = LoadData<CompetitionCostContent>("Data/CompetitionCost");
        _dicRechargeListContents = LoadData<RechargeListContent>("Data/RechargeList");
        _dicSoundContents = LoadData<SoundContent>("Data/Sounds");
        _dicEnemyAiContents = LoadData<EnemyAiContent>("Data/EnemyAi");
        _dicEnemyPropertyContenets = LoadData<EnemyPropertyContenet>( "Data/EnemyProperty" );
        _dicLorroFenPayProductContents = LoadData<LorroFenPayProductContent>( "Data/LorroFenPayProduct" );
        _dicAlneNorPayProductContents = LoadData<AlneNorPayProductContent>( "Data/AlneNorPayProduct" );
    }

    /// <summary>
    /// Forwards to ReadDateTableToDic unchanged; the new() constraint lets the reader create one
    /// object per row.
    /// </summary>
    private static Dictionary<int, T> LoadData<T>( string path ) where T : BaseContent ,new(){
        return ReadDateTableToDic<T>( path );
    }

    /// <summary>
    /// 数据转换为List
    /// </summary>
    public List<T> DataToList<T>( Dictionary<int, T> dic ) where T : BaseContent, new() {
        // Copies the values into a new list in the dictionary's enumeration order. The list is
        // separate but holds the same entry objects, so edits to an entry show up in the table. An
        // empty dictionary gives an empty list.
        List<T> datas = new List<T>();
        datas.AddRange( dic.Values );
        return datas;
    }

    /// <summary>
    /// 通过id查找物体
    /// </summary>
    public T FindContent<T>( int id, Dictionary<int, T> dic) where T:BaseContent {
        // Example: FindContent(3, DicItemContents) returns the ItemContent whose Id is 3. An
        // unknown id throws rather than returning null, so callers unsure of an id should test
        // ContainsKey first.
        if ( dic.ContainsKey( id ) ) {
            return dic[id];
        } else {
            throw new Exception( typeof(T).ToString() + "不存在id:" + id + "的数据条目！" );
        }
    }

    /// <summary>
    /// Parses a table like ReadDateTableToDic but keeps rows in file order in a list, so repeated
    /// Ids are kept; a missing resource here throws a NullReferenceException with no path in the
    /// message.
    /// </summary>
    private static List<T> ReadDateTableToList<T>( string path ) where T:BaseContent, new(){
        byte[] bytes = Resources.Load<TextAsset>( path ).bytes;
        DataTable csvRaw = CsvFileReader.ReadAll( new MemoryStream( bytes ), System.Text.Encoding.UTF8, 1 );
        List<T> datas = new List<T>();
        for ( int i = 0; i < csvRaw.rows.Count; i++ ){
            T data = new T();
            data.FormatTxtData( csvRaw.rows[i] );
            datas.Add( data );
        }
        return datas;
    }

    private static Dictionary<int, T> ReadDateTableToDic<T>( string path ) where T : BaseContent, new() {
        byte[] bytes;
        try {
            // Resources.Load returns null when no TextAsset exists at the path, so reading .bytes
            // throws; the catch turns that into an exception naming the path to check.
            bytes = Resources.Load<TextAsset>( path ).bytes;
        } catch ( Exception ) {
            throw new Exception( path + "读取失败！检查路径Resources/" + path );
        }
        // The bytes are decoded as UTF-8; each parsed row is a list of cell strings that
        // FormatTxtData reads by column position.
        DataTable csvRaw = CsvFileReader.ReadAll( new MemoryStream( bytes ), System.Text.Encoding.UTF8, 1 );
        Dictionary<int, T> datas = new Dictionary<int, T>();
        for ( int i = 0; i < csvRaw.rows.Count; i++ ) {
            T data = new T();
            // FormatTxtData must set Id, since the next line stores the row under it; a
            // non-numeric cell makes int.Parse throw FormatException and abandons the whole table.
            data.FormatTxtData( csvRaw.rows[i] );
            // Dictionary.Add throws ArgumentException when two rows share an Id, so Ids must be
            // unique within each CSV.
            datas.Add( data.Id, data );
        }
        return datas;
    }
}
