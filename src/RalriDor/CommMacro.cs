/*
 * Holds the game's shared integer codes and the row types for its text and configuration tables.
 * CommMacro carries two static values and nested enums whose explicit or implicit numbers are the
 * codes other code compares and stores. Most enums start at 1, so a zero-filled field matches none
 * of their members. Each RalriDor class turns one table row, passed as a positional object array,
 * into typed fields through Init, and it always parses column 0 first. Fields hold their defaults
 * until Init runs. A bad cell makes Init throw partway through, which leaves the earlier fields
 * set and key not assigned by that call.
 */
using System;
using HydraStatic;
using UnityEngine;

/// <summary>
/// CommMacro has only static members and nested types, so an instance serializes no data.
/// Everything in it is reached through the type name, as in CommMacro.ERR_TYPE.OK.
/// </summary>
[Serializable]
public class CommMacro
{
    /// <summary>
    /// The field is public static and not const, so any code can reassign it at runtime and every
    /// later reader sees the new value.
    /// </summary>
    public static int EMAIL_SENDER_SYSTEM = 0;
    /// <summary>
    /// This is the same mutable static pattern as EMAIL_SENDER_SYSTEM. Being a float, it gives
    /// fractional products: 3 * 1.4f is about 4.2f, and an int cast truncates that to 4.
    /// </summary>
    public static float NOT_ASCII_TO_ASCII = 1.4f;

    /// <summary>
    /// Like most enums here, it starts at 1, so default(ARTIFACT_TYPE) is 0, a value with no name.
    /// Enum.IsDefined returns false for 0, and ToString prints "0".
    /// </summary>
    public enum ARTIFACT_TYPE
    {
        OBTAIN = 1,
        NOT_OBTAIN = 2,
        RESOLVED = 3,
    }
    
    public enum AUTO_MERGE_TYPE
    {
        WATCH_ADS = 1,
        STOCK = 2,
        DIAMOND = 3,
    }
    
    /// <summary>
    /// REPEAT_PASS is 3 here but 2 in YC_ITEM_OBTAIN_TYPE, and FIRST_PASS is 1 in both. Values with
    /// the same name must not be cast across these enums.
    /// </summary>
    public enum BOSS_REWARD_TYPE
    {
        FIRST_PASS = 1,
        REBORN_PASS = 2,
        REPEAT_PASS = 3,
    }
    
    public enum BOX_DROP_TYPE
    {
        WEAPON_ESSENCES = 1,
        WEAPON_CHIPS = 2,
        WEAPON = 3,
    }
    
    /// <summary>
    /// PRIMARY_BOX 1 and ADVANCED_BOX 2 have the same numbers in YC_DIAMOND_EXPEND_TYPE, but the
    /// two remain separate types.
    /// </summary>
    public enum BOX_ITEM_TYPE
    {
        PRIMARY_BOX = 1,
        ADVANCED_BOX = 2,
    }

    public enum PET_DROP_TYPE
    {
        BOSS_REWARD = 1,
        SILVER_EGG = 2,
        GOLD_EGG = 3,
        ACTIVITY_LIMIT = 4,
    }

    /// <summary>
    /// Rarity runs from N=1 to SSR=4, while QUALITY_TYPE runs from N=0 to SSR=3. Casting through
    /// int therefore shifts one tier: PET_RARITY_TYPE.SR (3) becomes QUALITY_TYPE.SSR.
    /// </summary>
    public enum PET_RARITY_TYPE
    {
        N = 1,
        R = 2,
        SR = 3,
        SSR = 4,
    }
    
    /// <summary>
    /// DIAMOND has a different number in different enums: 2 here and in CHARGE_TYPE, 3 in
    /// AUTO_MERGE_TYPE, and 1 in REWARD_TYPE. Compare members of the same enum only.
    /// </summary>
    public enum CHANGE_CD_TYPE
    {
        WATCH_AD = 1,
        DIAMOND = 2,
    }
    
    public enum CHARGE_TYPE
    {
        GIFT_PACKAGE = 1,
        DIAMOND = 2,
        VIP = 3,
    }
    
    public enum CLEAR_PERIOD_TYPE
    {
        WATCH_ADS = 1,
        USE_DIAMOND = 2,
    }

    public enum DAMAGE_BONUS_TYPE
    {
        ARTIFACT = 1,
        PETS = 2,
    }
    
    public enum EMAIL_CONTENT_TYPE
    {
        TEXT = 1,
        ATTACHMENT = 2,
    }
    
    /// <summary>
    /// GLOBAL takes the next value, 2. PERSONAL in EMAIL_TYPE is also 2 by the same rule, but the
    /// enums are distinct types and need a cast to compare.
    /// </summary>
    public enum EMAIL_REGION_TYPE
    {
        PERSONAL = 1,
        GLOBAL,
    }
    
    /// <summary>
    /// NEW and READ are explicit, so a zeroed status field is neither of them.
    /// </summary>
    public enum EMAIL_STATUS_TYPE
    {
        NEW = 1,
        READ = 2,
    }
    
    public enum EMAIL_TYPE
    {
        SYSTEM = 1,
        PERSONAL,
    }

    /// <summary>
    /// Result codes are grouped in numeric bands, for example 1 to 8 and 100 to 113 for login, 200
    /// upward for resources and 1000 upward for weapons. Values inside a band are not always
    /// consecutive, so an int cast to ERR_TYPE can carry a number with no member, such as 2404.
    /// ToString then prints the digits.
    /// </summary>
    public enum ERR_TYPE
    {
        /// <summary>
        /// OK is the only zero member and is the enum's default, so a new or zeroed ERR_TYPE field
        /// reads as OK.
        /// </summary>
        OK = 0,
        
        LOGIN_FAIL = 1,             // 登陆失败
        ENTER_GAME_ERROR = 2,       // 进入游戏失败
        LOGIN_ACCOUNT_IN_WORLD = 3, // 登陆账号已登录
        LOGIN_ACCOUNT_BASE_REF_NONE = 4, // 登陆账号基础信息错误
        LOGIN_ACCOUNT_ROLE_NONE = 5, // 角色不存在
        LOGIN_ACCOUNT_DESTROY = 6, // 账号已删除
        LOGIN_ROLE_SAVE_ERROR = 7,  // 登陆账号保存信息错误
        RES_NOT_FOUND = 8,  // 资源没有找到

        LOGIN_DB_ERROR = 100,       // 登录数据库错误
        LOGIN_OS_INVALID =  101,    // OS invalid
        LOGIN_PARAM_ERR = 102,      // 参数错误
        LOGIN_PHONE_HAS_REGISTER = 103,  // 手机号已注册
        LOGIN_REST_PASSWORD_PHONE_NOT_REG = 104,  // 重置密码的手机号未注册
        LOGIN_PHONE_NOT_EXIST = 105,    // 手机号不存在
        LOGIN_PASSWORD_WRONG = 106, // 密码错误
        LOGIN_VISITOR_DEVICE_DUP = 107,   // 设备id已注册
        LOGIN_BIND_PHONE = 108,       // 绑定账户失败
        LOGIN_AUTH_ERROR = 109,  // 授权参数错误
        LOGIN_AUTH_FAIL = 110, // 授权不通过
        LOGIN_OPEN_ID_HAS_REGISTERED = 111, // openid已注册
        LOGIN_ACCOUNT_NOT_NORMAL = 112, // 账号不是正常或被注册
        LOGIN_REGISTER_MAX = 113, // 当前设备已注册过数量超过了限制

        CHAT_TIME_LIMIT = 114,  // 聊天时长不足
        CHAT_LEVEL_LIMIT = 115, // 聊天等级不足
        
        SMS_V_CODE_SEND_FAIL = 130,  // 验证码发送失败
        /// <summary>
        /// This success-named code sits among the failure codes, so a test written as code != OK
        /// counts it as not OK.
        /// </summary>
        SMS_V_CODE_SEND_SUCCESS = 131, // 验证码发送成功
        SMS_V_CODE_DB_ERROR = 132, // 验证码数据库错误
        SMS_V_CODE_NOT_FOUND = 133, // 验证码查找失败
        SMS_V_CODE_WRONG = 134,   // 验证码错误
        SMS_V_CODE_TIMEOUT = 135, // 验证码超时
        
        ROLE_NAME_TOO_LONG = 150, // 角色名太长
        ROLE_NAME_CHECK_DB_ERROR = 151,     // 检查角色名名字时，数据库错误
        ROLE_NAME_IS_EMPTY = 152, // 角色名为空
        ROLE_NAME_C_WRONG = 153,  // 角色名验证码错误
        ROLE_CHANGE_NAME_TABOO = 154, // 角色名包含有禁忌词汇
        ROLE_NAME_DUP = 155, // 角色名重复
        
        ROLE_DIAMOND_LESS = 200,  // 角色钻石不足
        ROLE_TALENT_LESS = 201,   // 角色天赋不足
        ROLE_HALIDOM_LESS = 202,  // 角色元晶不足
        ROLE_WEAPON_ESSENCES_LESS = 203,  // 角色武器精华不足
        ROLE_WEAPON_CHIPS_LESS = 204, // 角色武器碎片不足
        ROLE_QUALITY_NOT_FOUND = 205, // 角色品质没有找到
        ROLE_AUTO_MERGE_COUNT_ZERO = 206, // 角色合并次数为0
        ROLE_AUTO_MERGE_NOT_END = 207,  // 角色自动合并没有结束
        REWARD_TYPE_ERR = 208, // 奖励类型错误
        ROLE_PROPCOIN_LESS = 209, // 始皇币不足
        ROLE_PETS_LESS = 210, // 宠物数量不足

        NO_WEAPON = 1000,        // 角色没有武器
        WEAPON_HAS_EQUIP = 1001, // 角色武器已装备
        WEAPON_TOWER_ID_ERR = 1002, // 角色武器black_id错误
        WEAPON_LIST_FULL = 1003,   // 角色武器列表已满
        WEAPON_LEVEL_ALREADY_MAX = 1004, // 角色武器已满级
        WEAPON_BREAK_DOWN = 1005,   // 武器破防错误

        ARTIFACT_FULL = 1100,       // 角色神兵列表已满
        ARTIFACT_NOT_OBTAIN = 1101, // 角色神兵没有得到
        ARTIFACT_NOT_OBTAIN_YET = 1102,  // 角色神兵没有得到过
        ARTIFACT_ID_NOT_FOUND = 1103, // 角色神兵ID错误
        ARTIFACT_LEVEL_MAX = 1104, // 角色神兵等级达到最大

        ROLE_EXP_TOO_MUCH = 1201, // 添加角色经验溢出
        CUR_BOSS_STAGE_ERR = 1202, // 当前boss关卡执行过程中关卡发生变化
        MAP_LOCKED = 1203, // 角色地图未解锁
        MAP_ID_NOT_FOUND = 1204, // 角色地图ID错误
        MAP_CHALLENGE_LEVEL_LESS = 1205, // 角色地图挑战等级不足
        BOSS_STAGE_CANT_CHALLENGE = 1206, // boss关卡不满足条件挑战
        NOT_STAGE_BACK_FLAG = 1207,
        ROLE_LEVEL_MAX = 1208, // 角色等级已经达到最大了
        REBORN_TIME_NOT_UP = 1209, // 角色转生时间没有达到
        REBORN_TIME_OVER = 1210, // 角色转生时间赛季末尾不能转生了
        REBORN_CLEAR_COUNT_LESS = 1211, // 角色转生清除时间次数不足
        REBORN_CLEAR_TYPE_ERR = 1212, // 角色转生清除时间类型错误
        SYNC_STAGE_LESS_THAN_CUR = 1213, // 角色角色同步关卡比当前关卡小
        SYNC_LEVEL_LESS_THAN_CUR = 1214, // 角色角色同步等级比当前等级小
        NO_BOSS_REWARD_RECEIVED = 1215, // 领取BOSS奖励,但关卡没有boss奖励.
        PASS_STAGE_ERR = 1216, // 关卡过关错误
        REBORN_STAGE_ERR = 1217, // 转生时关卡错误，关卡列表大小不足
        
        BUILD_EXP_TIME_NOT_YET = 1300, // 基地经验获取时间未到
        BUILD_NEED_LEVEL_UP = 1301, // 基地需要先升级
        BUILD_LEVEL_TOO_HIGH = 1302, // 基地等级达到上限
        BUILD_EXP_NOT_ENOUGH = 1303, // 基地经验不足

        SHOP_GOOD_ID_NOT_FOUND = 1400, // 商店商品id错误
        SHOP_GOOD_TYPE_ERR = 1401, // 商店商品类型错误
        SHOP_GOOD_MERGE_COUNT_MAX = 1402, // 商店商品自动合并次数溢出
        SHOP_OPEN_BOX_COUNT_OVER = 1403, // 商店开启的箱子次数达到上限
        SHOP_OPEN_BOX_NOT_TIME = 1404, // 商店开启的箱子次数未到冷却时间
        SHOP_OPEN_BOX_TYPE_ERR = 1405, // 商店开启的箱子类型错误
        SHOP_GOOD_NO_SKILL_CD = 1406, // 商店技能CD未满
        SHOP_GOOD_NOT_JOIN_SEASON = 1407, // 当前赛季不支持该商品购买
        SHOP_GOOD_NO_SEASON_INFO = 1408, // 赛季服务没有拉起
        SHOP_DOUBLE_COIN_NOT_END = 1409, // 双倍资源强化没有结束
        SHOP_DOUBLE_ATTACK_NOT_END = 1410, // 双倍攻击强化没有结束

        HERO_ID_NOT_FOUND = 1501, // 英雄id错误
        HERO_SKILL_ID_NOT_FOUND = 1502, // 英雄技能id错误
        HERO_SKILL_CD_YET = 1503, // 英雄技能CD时间未到
        HERO_LOCKED = 1504,    // 英雄未解锁
        HERO_SKILL_LOCKED = 1505,    // 英雄天赋技能未解锁
        HERO_BATTLE_EXSIT = 1506, // 英雄出战不能解锁
        HERO_SKILL_NOT_MAP = 1507, //英雄天赋技能不在对应地图

        TOWER_ID_NOT_FOUND = 1601, // 炮塔type错误
        TOWER_EQUIP_MAP_ERR = 1602, // 炮塔装备错误
        TOWER_EQUIP_TYPE_NOT_SAME = 1603, // 炮塔装备类型不同
        
        SCIENCE_ID_NOT_FOUND = 1701, // 科技ID错误
        SCIENCE_LOCKED = 1702,    // 科技未解锁
        SCIENCE_NEED_BEFORE = 1703, // 科技需要先取得前置科技
        SCIENCE_FULL_LEVEL = 1704, // 科技等级已经满了
        SCIENCE_USED_ZERO = 1705, // 科技没有使用过
        SCIENCE_TYPE_ERR = 1706, // 科技类型错误

        SIGN_IN_ALREADY_SIGNED = 1801, // 已签到
        SIGN_IN_MONTH_NOT_EXIST = 1802, // 签到月不存在
        SIGN_IN_DAY_NOT_EXIST = 1803, // 签到日不存在
        SIGN_IN_TOTAL_NOT_ENOUGH = 1804, // 签到总次数不足
        SIGN_IN_DAY_NOT_YET = 1805, // 还未到签到日期
        SIGN_IN_TOO_FAST = 1806, // 签到时间过快

        MAP_REWARD_ALREADY_GOT = 1901, // 地图该阶段奖励已经领取
        MAP_REWARD_STAGE_NOT_ATTAIN = 1902, // 关卡未达到该领取阶段
        MAP_REWARD_STAGE_ID_ERR = 1903, // 地图奖励关卡未找到

        GIFT_HAS_BOUGHT = 2001, // 礼包已经购买过
        CHARGE_ID_ERR = 2002, // 充值项未找到
        GIFT_TIME_ERR = 2003, // 不是购买礼包的时间区间
        CHARGE_TYPE_ERR = 2004, // 充值类型错误

        DAILY_CHALLENGE_UNFINISHED = 2101, // 每日挑战未完成
        DAILY_REWARD_RECEIVED = 2102, // 每日挑战奖励已领取
        DAILY_WEAPON_NOT_FOUND = 2103, // 每日挑战无该武器

        ADS_COUNT_ZERO = 2201, // 广告次数为0
        DIAMOND_FREE_NOT_TIME = 2202, // 钻石自由时间未到
        
        REPEAT_REWARD_RECEIVE_TYPE_ERR = 2301, // 重复领取类型错误
        REPEAT_REWARD_EMPTY = 2302, // 重复领取奖励为空
        REPEAT_REWARD_NOT_RECEIVE = 2303, // 重复领取没有获取

        RESET_PROP_POS_ERR = 2401, // 还原道具位置错误
        RESET_PROP_EMPTY_SAVE = 2402, // 还原道具为空
        RESET_PROP_UID_ERR = 2403, // 还原道具uid错误
        RESET_PROP_NO_PROP = 2405,

        //排行榜
        RANK_ID_ZERO    = 2501,//排行榜ID错误
        RANK_INDEX_OVER = 2502,//排行榜请求的索引大于-1
        RANK_NAME_CHANGED = 2503,    //上次更改名字不足7天
        RANK_NAME_TOO_LONG = 2504,   //改变的角色名太长
        RANK_NAME_EMPTY  = 2505,     //改变的角色名为空
        RANK_NAME_ILLEGAL = 2506,    //角色名含有非法文字
        RANK_NAME_DUP = 2507,        //角色名重复
        RANK_NAME_DB_ERR = 2508,     //数据库错误
        RANK_NO_CHANGE = 2509,       //倍数没有改变
        RANK_CHANGED = 2510,      //不是第七天数据，不用更新
        
        // 邮件
        EMAIL_DETAIL_NOT_IN_BRIEF = 2601, // 邮件获取详细信息时没有找到简要信息
        DELETE_EMAIL_NOT_FOUND = 2602, // 删除的邮件没有找到
        DRAW_ATTACHMENT_EMAIL_NOT_FOUND = 2603, // 领取邮件附件时邮件未找到
        DRAW_ATTACHMENT_BAG_IS_FULL = 2604, // 领取邮件附件时背包已满
        DRAW_ATTACHMENT_DB_ERROR = 2605, // 领取邮件附件时的数据库错误
        GET_PERSONAL_EMAIL_BRIEF_ERROR = 2606, // 获取个人邮箱简要信息时的错误
        GET_GLOBAL_EMAIL_DETAIL_ERROR = 2607,  // 获取全局邮箱详细信息时的错误
        GET_PERSONAL_EMAIL_DETAIL_ERROR = 2608,  // 获取个人邮箱详细信息时的错误
        EMAIL_DELETE_ALL_HAS_NEW = 2609, // 删除所有的Email时有新的Email
        EMAIL_DELETE_ALL_DB_ERROR = 2610, // 删除所有的Email时数据库出现错误
        EMAIL_DELETE_ALL_HAS_ATTACHMENT = 2611, // 删除所有的Email时有包含附件的Email
        DRAW_ALL_ATTACHMENT_EMAILS_NOT_FOUND = 2612, // 领取所有附件类型的邮件时邮件未找到

        SEASON_INFO_IS_NONE = 2702, // 赛季数据无
        SEASON_ALREADY_JOINED = 2703, // 赛季已加入
        SEASON_STAGE_NOT_ENOUGH = 2704, // 该关卡无法加入赛季
        SEASON_ENTRY_CLOSE = 2705, // 赛季关卡仍然开启
        SEASON_NOT_JOINED = 2706, // 赛季未加入
        
        BRIEF_INFO_NOT_FOUND = 2801, // 简要信息未找到
        BRIEF_CACHE_MGR_ERR = 2802, // 简要信息缓存管理错误

        PET_LEVEL_MAX = 2901, // 宠物已达到满级
        PET_ID_ERR = 2902, // 宠物id错误
        PET_NO_HAVE = 2903, // 没有该宠物
        PET_NOT_BATTLE = 2904, // 宠物不在上阵队列里面
        PET_SKILL_ID_ERR = 2905, // 宠物技能ID错误
        PET_SKILL_MAP_ERR = 2906, // 宠物技能所在地图错误
        PET_SKILL_CD_ING = 2907, // 宠物技能cd状态中
        PET_ALREADY_BATTLE = 2908, // 宠物技能已经上阵
        PET_SKILL_CD_END = 2909, // 宠物技能还在cd中
        PET_EGG_ZERO = 2910, // 没有宠物蛋了

        TASK_ID_ERR = 3001, // 任务id错误
        TASK_ID_NOT_FINISH = 3002, // 任务id未完成检查

        CHANGE_TYPE_ERR = 3101, // 改变类型错误
        WATCH_AD_COUNT_OUT = 3102, // 观看广告次数到限制

        RESEARCH_TIME_OVER = 3203, // 研究时间结束
        RESEARCH_TIME_YET = 3204, // 研究时间还未到

        MYSTERY_PACK_ZERO = 3301,
    }

    /// <summary>
    /// Flags are consecutive numbers, not bit masks, so they cannot be combined with |. For
    /// example, FIRST_OPEN_BOX | SEASON_OPEN is 3, which equals SEASON_JOIN_CUR.
    /// </summary>
    public enum FLAG_TYPE
    {
        FIRST_OPEN_BOX = 1, // 是否第一次开启箱子
        SEASON_OPEN = 2, // 赛季是否开启
        SEASON_JOIN_CUR = 3, // 赛季是否上次赛季参加
        SEASON_REWARD_NOT_RECEIVE = 4, // 赛季是否未获取
        CHARGE_ORDER_UNDELIVER = 5, // 充值订单是否未完成
        VIP_DIAMOND_DELIVER = 6, // 月卡发放钻石
        MONTH_VIP_FIRST_SUB = 7, // 月卡首次订阅
        INIT_ROLE_INFO = 8, // 初始化角色信息
        FIRST_OPEN_PET_EGG = 9,
        FIRST_DO_RESEARCH = 10, // 完成研究
        FIRST_AUTO_MERGE = 11,
        FIRST_OPEN_MYSTERY_PACK = 12, // 开启神秘资源包
        FIRST_DOUBLE_COIN = 13, // 双倍资源强化;
        FIRST_DOUBLE_ATTACK = 14, // 双倍攻击强化;
    }
    
    /// <summary>
    /// This enum starts at 0, so its default is the named member PLAYER_DEFAULT_HEALTH rather than
    /// an unnamed value.
    /// </summary>
    public enum GLOBAL_TYPE
    {
        PLAYER_DEFAULT_HEALTH = 0,    // 玩家默认生命值
        PLAYER_DEFAULT_DEFENCE = 1, // 玩家默认防御值
        PLAYER_DEFAULT_MANA = 2,      // 玩家默认魔法值
        PLAYER_HEALTH_LEVEL_COEF = 3, // 生命值等级系数
        PLAYER_DEFENCE_LEVEL_COEF = 4, // 防御值等级系数
        PLAYER_MANA_LEVEL_COEF = 5,     // 魔法值等级系数
        PLAYER_DEFAULT_RANK = 6,    // 玩家默认段位
        PLAYER_RANK_LEVEL_COEF = 7, // 段位等级系数
    }

    /// <summary>
    /// Every value is explicit, 1 to 7, so reordering these lines does not change any number.
    /// </summary>
    public enum LOGIN_REG_TYPE
    {
        VISITOR_LOGIN = 1,
        THIRD_PARTY_LOGIN = 2,
        THIRD_PARTY_BIND_PHONE = 3,
        PHONE_LOGIN = 4,
        PHONE_REG = 5,
        PHONE_RESET_PASSWORD = 6,
        GET_SMS_CODE = 7,
    }

    public enum OPEN_BOX_TYPE
    {
        FERR = 1,
        BUY = 2,
    }

    /// <summary>
    /// UNDELIVERED is 1, so an order status left at 0 matches none of the three states.
    /// </summary>
    public enum ORDER_TYPE
    {
        UNDELIVERED = 1,
        FINISHED = 2,
        DELIVER_FAILED = 3,
    }

    /// <summary>
    /// IOS and PC take 2 and 3 implicitly. A member inserted above them would renumber both.
    /// </summary>
    public enum OS_TYPE
    {
        ANDROID = 1,
        IOS,
        PC,
    }

    /// <summary>
    /// N is 0 and is the default. R, SR and SSR follow as 1, 2 and 3.
    /// </summary>
    public enum QUALITY_TYPE
    {
        N = 0,
        R,
        SR,
        SSR,
    }

    /// <summary>
    /// Members after DIAMOND are numbered implicitly, RELIC 2 through PET_EGG 8. Inserting or
    /// reordering a member shifts every later value and so changes what already stored numbers
    /// mean.
    /// </summary>
    public enum REWARD_TYPE
    {
        DIAMOND = 1,
        RELIC,
        COIN,
        SCIENCE,
        AUTO_COMBINE_COUNT,
        RANDOM_DIAMOND,
        PET_CARD,
        PET_EGG,
    }

    public enum RED_POINT_TYPE
    {
        EMAILS = 1,
    }

    public enum ROLE_GENDER_TYPE
    {
        MAN = 1,
        WOMEN = 2,
    }

    /// <summary>
    /// ENGINERY is 0, so a zeroed SCIENCE_TYPE reads as ENGINERY rather than as an unnamed value.
    /// </summary>
    public enum SCIENCE_TYPE
    {
        ENGINERY = 0,
        MAGIC = 1,
        RESOURCE = 2,
    }

    public enum SCIENCE_EFFECT_TYPE
    {
        UP_WEAPON_QUALITY = 1,
        REDUCE_SKILL_CD = 2,
    }

    /// <summary>
    /// NONE is 0 and the default. The tiers follow in declared order from BRONZE_ONE 1 to
    /// MASTER_TWO 12, so GOLD_ONE is 5, and &lt; and &gt; comparisons follow that order.
    /// </summary>
    public enum SEASON_SEGMENT_TYPE
    {
        NONE = 0,
        BRONZE_ONE = 1,
        BRONZE_TWO,
        SILVER_ONE,
        SILVER_TWO,
        GOLD_ONE,
        GOLD_TWO,
        PLATINUM_ONE,
        PLATINUM_TWO,
        DIAMOND_ONE,
        DIAMOND_TWO,
        MASTER_ONE,
        MASTER_TWO,
    }

    /// <summary>
    /// Only COIN is explicit. AUTO_MERGE through GOLD_PET_EGG run 2 to 6.
    /// </summary>
    public enum SHOP_ITEM_TYPE
    {
        COIN = 1,
        AUTO_MERGE,
        CLEAR_SKILL_CD,
        REWARD,
        SILVER_PET_EGG,
        GOLD_PET_EGG,
    }
    
    /// <summary>
    /// RECEIVE_REPEAT_TYPE
    /// </summary>
    public enum RECEIVE_REPEAT_TYPE
    {
        /// <summary>
        /// PREVIOUS takes 2 implicitly.
        /// </summary>
        CURRENT = 1,
        PREVIOUS
    }

    /// <summary>
    /// TASK_TYPE
    /// </summary>
    public enum TASK_TYPE
    {
        /// <summary>
        /// There are nineteen members numbered 1 to 19 in order. Digits in a name are not its
        /// value: PASS_STAGE_85 is 8, UNLOCK_12_TOWERS is 13 and FINISH_MAP_5 is 19.
        /// </summary>
        STRENGTH_COIN_TO_10 = 1,
        UPGRADE_BUILD_TO_2,
        USE_AUTO_MERGE_ONCE,
        BUY_PET_ONCE,
        BUY_ARTIFACT_TWICE,
        DO_RESEARCH_ONCE,
        STRENGTH_COIN_TO_100,
        PASS_STAGE_85,
        OPEN_MYTERY_PACK_ONCE,
        UNLOCK_PET_EGG_LV2,
        DOUBLE_COIN_ONCE,
        FINISH_MAP_2,
        UNLOCK_12_TOWERS,
        FINISH_MAP_3,
        UNLOCK_PET_EGG_LV3,
        FINISH_MAP_4,
        UNLOCK_ALL_TOWERS,
        HAVE_SR_PET,
        FINISH_MAP_5,
    }

    /// <summary>
    /// TASK_STATUS_TYPE
    /// </summary>
    public enum TASK_STATUS_TYPE
    {
        /// <summary>
        /// DONE is 2 and DRAWN is 3, so numeric comparisons follow the declared order.
        /// </summary>
        NEW = 1,
        DONE,
        DRAWN,
    }

    /// <summary>
    /// XIANYU is 5 here but 3 in THIRD_PARTY_IOS_TYPE, and YINCHUANG is 6 versus 4. Only WECHAT and
    /// QQ share numbers, so a stored value must be read with the enum for its OS_TYPE.
    /// </summary>
    public enum THIRD_PARTY_ANDROID_TYPE
    {
        WECHAT = 1,
        QQ,
        XIAOMI,
        HUAWEI,
        XIANYU,
        YINCHUANG,
    }
    
    public enum THIRD_PARTY_IOS_TYPE
    {
        WECHAT = 1,
        QQ,
        XIANYU,
        YINCHUANG,
    }
    
    public enum THIRD_PARTY_PC_TYPE
    {
        QQGAME = 1,
    }

    /// <summary>
    /// MONTH_CARD takes 3002, one above the explicit WEEK_CARD.
    /// </summary>
    public enum VIP_TYPE
    {
        WEEK_CARD = 3001,
        MONTH_CARD,
    }

    /// <summary>
    /// There are eleven members, PRIMARY_BOX 1 through CHANGE_NAME 11, all after the first numbered
    /// implicitly.
    /// </summary>
    public enum YC_DIAMOND_EXPEND_TYPE
    {
        PRIMARY_BOX = 1,
        ADVANCED_BOX,
        BUY_COIN,
        AUTO_MERGE,
        CLEAR_CD,
        RESIGN_IN,
        SCIENCE_RESET,
        ARTIFACT_RESOLVE,
        BUY_GOOD,
        CLEAR_REBORN_PERIOD,
        CHANGE_NAME,
    }
    
    /// <summary>
    /// DataYC
    /// </summary>
    public enum YC_EVENT_TYPE
    {
        /// <summary>
        /// There are thirty-one members numbered by position, from RECHARGE 1 to SEASON_SETTLE 31;
        /// DIAMOND_EXPEND, for example, is 22.
        /// </summary>
        RECHARGE = 1,
        SEVEN_SIGN,
        SIGN_IN,
        SIGN_IN_TOTAL,
        DAILY_CHALLENGE,
        REBORN_SETTLE,
        ROLE_LEVEL_UP,
        ARTIFACT_OBTAIN,
        ARTIFACT_RESOLVE,
        ARTIFACT_BUY_BACK,
        ARTIFACT_LEVEL_UP,
        TALENT_OBTAIN,
        SCIENCE_RESET,
        BUILD_EXP_OBTAIN,
        WEAPON_OBTAIN,
        WEAPON_LEVEL_UP,
        WEAPON_EQUIP,
        USE_AUTO_MERGE,
        USE_PET_SKILL,
        CLEAR_SKILL_CD,
        DIAMOND_OBTAIN,
        DIAMOND_EXPEND,
        CHIPS_OBTAIN,
        CHIPS_EXPEND,
        PROPCOIN_OBTAIN,
        PROPCOIN_EXPEND,
        ESSENCE_OBTAIN,
        PET_OBTAIN,
        PET_LEVEL_UP,
        SEASON_REBORN,
        SEASON_SETTLE,
    }
    
    /// <summary>
    /// DataYC
    /// </summary>
    public enum YC_ITEM_OBTAIN_TYPE
    {
        /// <summary>
        /// There are twenty members, FIRST_PASS 1 to SEASON_SETTLE 20. REPEAT_PASS is 2 here,
        /// unlike BOSS_REWARD_TYPE.
        /// </summary>
        FIRST_PASS = 1,
        REPEAT_PASS,
        PRIMARY_BOX,
        ADVANCED_BOX,
        MERGE,
        MAP_REWARD,
        DAILY_CHALLENGE,
        HERO_SKILL,
        SIGN_IN,
        SEVEN_SIGN_IN,
        RECHARGE,
        ROLE_LEVEL_UP,
        REBORN_SETTLE,
        EMAIL_REWARD,
        WATCH_ADS,
        OTHER_PURCHASE,
        RESOLVE_INITIATIVE,
        RESOLVE_BAG_FULL,
        RESOURCE_SHOP,
        SEASON_SETTLE,
    }


}
namespace RalriDor
{
    /// <summary>
    /// The row holds a uint id and one string. ResCNTErrCodeItem, ResENErrCodeItem and
    /// ResErrCodeItem parse the same two-column layout, and the Text item classes do the same into
    /// a field named str.
    /// </summary>
    [Serializable]
    public class ResCNSErrCodeItem   : GenericClass<uint>
    {
        public string text;
        /// <summary>
        /// Cells are read by position, so column order is the contract. A row with fewer than two
        /// cells throws IndexOutOfRangeException, and a null cell throws NullReferenceException at
        /// its ToString call.
        /// </summary>
        public override void Init(object[] para)
        {
            // uint.Parse accepts only a whole, non-negative, in-range number. "42" gives 42, "-1"
            // throws OverflowException, and "4.2" or an empty cell throws FormatException.
            id  	      = uint.Parse(para[0].ToString());
            text          = para[1].ToString();
            // key is copied from id after both cells parse, so the lookup key equals the numeric
            // id. If an earlier line throws, this call never sets key.
            key           = id;
        }
    }

    /// <summary>
    /// This is the same two-cell parse as ResCNSErrCodeItem, storing the string in str instead of
    /// text.
    /// </summary>
    [Serializable]
    public class ResCNSTextItem   : GenericClass<uint>
    {
        public string str;
        public override void Init(object[] para)
        {
            id  = uint.Parse(para[0].ToString());
            str = para[1].ToString();
            key = id;
        }
    }

    /// <summary>
    /// This is identical in layout and failure cases to ResCNSErrCodeItem.
    /// </summary>
    [Serializable]
    public class ResCNTErrCodeItem   : GenericClass<uint>
    {
        public string text;
        public override void Init(object[] para)
        {
            id  	      = uint.Parse(para[0].ToString());
            text          = para[1].ToString();
            key           = id;
        }
    }

    /// <summary>
    /// This is identical in layout to ResCNSTextItem.
    /// </summary>
    [Serializable]
    public class ResCNTTextItem   : GenericClass<uint>
    {
        public string str;
        public override void Init(object[] para)
        {
            id  = uint.Parse(para[0].ToString());
            str = para[1].ToString();
            key = id;
        }
    }

    /// <summary>
    /// This is identical in layout to ResCNSErrCodeItem.
    /// </summary>
    [Serializable]
    public class ResENErrCodeItem   : GenericClass<uint>
    {
        public string text;
        public override void Init(object[] para)
        {
            id  	      = uint.Parse(para[0].ToString());
            text          = para[1].ToString();
            key           = id;
        }
    }

    /// <summary>
    /// This is identical in layout to ResCNSTextItem.
    /// </summary>
    [Serializable]
    public class ResENTextItem   : GenericClass<uint>
    {
        public string str;
        public override void Init(object[] para)
        {
            id  = uint.Parse(para[0].ToString());
            str = para[1].ToString();
            key = id;
        }
    }

    /// <summary>
    /// This is identical in layout to ResCNSErrCodeItem.
    /// </summary>
    [Serializable]
    public class ResErrCodeItem   : GenericClass<uint>
    {
        public string text;
        public override void Init(object[] para)
        {
            id  	      = uint.Parse(para[0].ToString());
            text          = para[1].ToString();
            key           = id;
        }
    }

    /// <summary>
    /// This row is keyed by string rather than uint: column 0 becomes both kname and key, so
    /// lookups go by that name.
    /// </summary>
    [Serializable]
    public class ResGlobalCfgItem : GenericClass<string>
    {
        public string kname; 
        public int value; 
        public override void Init(object[] para)
        {
            kname         = para[0].ToString();  
            // int.Parse takes only whole numbers. "15" gives 15, "1.5" throws FormatException, and
            // anything above 2147483647 throws OverflowException.
            value         = int.Parse(para[1].ToString());    
            // key is assigned only after value parses, so a row with a bad number does not get a
            // key from this call.
            key           = kname;
        }
    }

    /// <summary>
    /// The row has three cells. The two name parts are kept as separate strings and are not joined
    /// here.
    /// </summary>
    [Serializable]
    public class ResNameItem   : GenericClass<uint>
    {
        public string firstName;
        public string secondName;
        public override void Init(object[] para)
        {
            id  	      = uint.Parse(para[0].ToString());
            firstName     = para[1].ToString();
            secondName    = para[2].ToString();
            key           = id;
        }
    }

    [Serializable]
    public class ResTabooWordItem   : GenericClass<uint>
    {
        /// <summary>
        /// The class declares no field of its own, so the word in column 1 goes into the inherited
        /// name field.
        /// </summary>
        public override void Init(object[] para)
        {
            id  	      = uint.Parse(para[0].ToString());
            name          = para[1].ToString();
            key           = id;
        }
    }

    [Serializable]
    public class ResTextItem   : GenericClass<uint>
    {
        public string str;
        /// <summary>
        /// This is the same two-cell parse as ResCNSTextItem.
        /// </summary>
        public override void Init(object[] para)
        {
            id  = uint.Parse(para[0].ToString());
            str = para[1].ToString();
            key = id;
        }
    }

    /// <summary>
    /// The row has thirteen cells, indices 0 to 12. A shorter row throws IndexOutOfRangeException
    /// at the first missing index.
    /// </summary>
    [Serializable]
    public class StageDataItem : GenericClass<uint>
    {
        public string step;
        public string brick;
        public string weapon;
        public string base_mat;
        public string side_mat;
        public string grind_mat;
        public string sharp_mat;
        public float thickness;
        public float width;
        public int nose_range;
        public float nose_height;
        public float min_length;

        public override void Init(object[] para)
        {
            id  = uint.Parse(para[0].ToString());
            // Columns 1 to 7 are copied as raw strings with no parsing, so any text there is
            // accepted by Init.
            step = para[1].ToString();
            brick = para[2].ToString();
            weapon = para[3].ToString();
            base_mat = para[4].ToString();
            side_mat = para[5].ToString();
            grind_mat = para[6].ToString();
            sharp_mat = para[7].ToString();
            // float.Parse reads the current culture, the same one JsonData.ToString writes a number
            // cell in, so number cells round-trip; a cell written as the string "0.5" would not.
            thickness = float.Parse(para[8].ToString());
            width = float.Parse(para[9].ToString());
            // nose_range is parsed as int while its neighbours are floats, so the cell "3" works
            // but "3.0" throws FormatException.
            nose_range = int.Parse(para[10].ToString());
            nose_height = float.Parse(para[11].ToString());
            min_length = float.Parse(para[12].ToString());
            // key is set last, so it is assigned only when all thirteen cells have parsed.
            key = id;
        }
    }
}
