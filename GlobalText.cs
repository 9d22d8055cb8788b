using UnityEngine;


/// <summary>
/// ゲーム内のテキスト
/// </summary>
public class GlobalText
{

    //タイトル
    /// <summary>
    /// 自動新規登録のダイアログ Title の内容
    /// </summary>
    public static string Auto_Regist_Title = "注册成功";


    /// <summary>
    /// 自動新規登録のダイアログ Content の内容
    /// </summary>
    public static string Auto_Regist_Content = "恭喜你，注册成功，您可以在设置中查看您的用户名及密码！";


    /// <summary>
    /// ログインする際、入力したユーザー名とパスワードが空欄の時のテキスト。
    /// </summary>
    public static string LoginError = "请输入正确的用户名和密码。";

    /// <summary>
    /// ログイン失敗のテキスト。
    /// </summary>
    public static string LoginFailed = "登陆失败！";

    /// <summary>
    /// 登録するかどうかFailedのTitle
    /// </summary>
    public static string Login_SureRegist_Title = "登录";

    /// <summary>
    /// 登録するかどうかFailedのContent
    /// </summary>
    public static string Login_SureRegist = "确定注册新的帐号？";

    /// <summary>
    /// ログインに失敗し、再入力か新規登録を促すテキスト。
    /// </summary>
    public static string LoginFailedAndRegist = "登录失败，请输入正确的用户名和密码，或则重新注册。";

    /// <summary>
    /// Shown when a request cannot reach the server, as opposed to the maintenance and bad-data
    /// messages below.
    /// </summary>
    public static string Connect_Error = "通信异常，请您稍后重试。";

    /// <summary>
    /// サーバーメンテナンスの中ログインを話すと表示請求RPCからエラーが帰ってきてそして、警告のダイアログとして画面に表示するテキスト。
    /// </summary>
    public static string Server_Maintain = "服务器维护中，请稍后再试。";

    /// <summary>
    /// 内部に到着したネットワークデータが異常な時、警告のダイアログとして画面に表示するテキスト。
    /// </summary>
    public static string ExceptionData = "检测到异常数据。";


    /// <summary>
    /// プレイ中、アカウント間違えの状態に、ゲームを強制的に終了させて、Loginシーンへ戻て、再Login するダイアログの、Title のテキスト。
    /// </summary>
    public static string LoginFailed_AccountException = "您的账号数据异常。";


    /// <summary>
    /// プレイ中、アカウント間違えの状態に、ゲームを強制的に終了させて、Loginシーンへ戻て、再Login するダイアログの、Content のテキスト。
    /// </summary>
    public static string LoginFailed_RepeatLogin = "您的账号已在其它地方登陆。";



    //ユーザー名を変えるダイアログメッセージ
    /// <summary>
    /// ニックネームを変えるダイアログのContent の内容、確定内容。
    /// </summary>
    public static string User_ChangeName_Content = "您是否确定此用户名？";



    /// <summary>
    /// ニックネームを変えるダイアログのContent のの内容、警告（文字数）。
    /// </summary>
    public static string User_ChangeName_Length = "用户名长度需要在6-8位。";


    /// <summary>
    /// ニックネームを変えるダイアログのContent のの内容、警告（特殊文字）。
    /// </summary>
    public static string User_ChangeName_SpecialChar = "用户名不能有特殊字符。";


    /// <summary>
    /// ニックネームを変えるダイアログのContent のの内容、警告（既に存在する名）。
    /// </summary>
    public static string User_ChangeName_Repeat = "用户名已存在，请重新输入。";

#region "MenuGUI_Common"
    //MenuGUI メインページの退出ボ①タン
    /// <summary>
    /// MenuGUI メインページの退出ボ①タンをクリック、出るよ退出ダイアログのTitleテキスト。
    /// </summary>

    public static string QuitGame_Title = "退出游戏";


    /// <summary>
    /// MenuGUI メインページの退出ボ①タンをクリック、出るよ退出ダイアログのContentテキスト。
    /// </summary>
    public static string QuitGame_Content = "确定退出游戏?";
#endregion

    /// <summary>
    /// BattleScreenの退出ボタンを押す出現ダイアロのContent
    /// </summary>
    public static string QuitBattleSceen = "如果退出将失去获得的宝箱，确认退出?";


#region "GameShopGUI"

    /// <summary>
    /// The letter x marks where the gem amount goes, so any substitution targets that letter and
    /// the text must not gain another x.
    /// </summary>
    public static string Shop_Dialog_Buy1 = "确定购买x宝石吗?";


    /// <summary>
    /// Two markers: x is the gem count and y the coin count, in that order in the sentence.
    /// </summary>
    public static string Shop_Dialog_Buy2 = "确定使用x个宝石购买y枚金币？";


    /// <summary>
    /// The generic shop failure text; it is separate from the gem-purchase dialog titles further
    /// down.
    /// </summary>
    public static string Shop_Dialog_BuyFailed = "购买失败！";


    /// <summary>
    /// Generic shop success text; BoughtGame_Success in the IapGUI region carries the same wording
    /// as its own field.
    /// </summary>
    public static string Shop_Dialog_BuySuccess = "购买成功！";

#endregion


#region "DialogGUI_Text"

    /// <summary>
    /// OKボ①タン 送信のボ①タンとYESボ①タン
    /// </summary>
    public static string Dialog_Btn_Yes = "YES";

    /// <summary>
    /// 同意する
    /// </summary>
    public static string Dialog_Btn_Agree = "OK";

    /// <summary>
    /// 拒否する
    /// </summary>
    public static string Dialog_Btn_Refuse = "NO";

    /// <summary>
    /// 売りボ①タン
    /// </summary>
    public static string Dialog_Btn_Sell = "出售";

    /// <summary>
    /// 強化ボ①タン
    /// </summary>
    public static string Dialog_Btn_Strength = "强化";


    /// <summary>
    /// とショップボ①タン 
    /// </summary>
    public static string Dialog_Btn_Buy = "购买";


    /// <summary>
    /// 確認ボ①タン
    /// </summary>
    public static string Dialog_Btn_Confirm = "确认";

    /// <summary>
    /// 武器ボ①タン
    /// </summary>
    public static string Dialog_Btn_Lottery = "武器";
#endregion

#region "TitleGUIDialog"
    /// <summary>
    /// 退出の時のダイアログタイトル
    /// </summary>
    public static string Dialog_Title_Exit = "确认";

    /// <summary>
    /// 章節未解除の時のダイアログタイトル
    /// </summary>
    public static string Dialog_Title_LockChapter = "未解锁";


    /// <summary>
    /// Title for chapters that are not open yet; the matching body text is User_ChapterCommingSoon.
    /// </summary>
    public static string Dialog_Title_ToBeContinue = "未开放";


    /// <summary>
    /// 体力値不足のダイアログタイトル
    /// </summary>
    public static string Dialog_Title_LittleAP = "体力值";


    /// <summary>
    /// 宝石不足のダイアログタイトル
    /// </summary>
    public static string Dialog_Title_NeedGem = "宝石";
#endregion


#region "EquipmentGUIDialogGroup"
    /// <summary>
    /// 売るとき、選んだ武器は3星以上を含んた確認ダイアログ
    /// </summary>
    public static string Dialog_Sell_HighStar = "警告";


    /// <summary>
    /// 売るときのダイアログのタイトル
    /// </summary>
    public static string Dialog_Sell = "出售";




    /// <summary>
    /// 強化する際、選んだ素材は3星以上を含の確認ダイアログのタイトル
    /// </summary>
    public static string Dialog_Strength_HighStar = "警告";

    /// <summary>
    /// 強化する際、同じ武器が入れていないの確認ダイアログのタイトル
    /// </summary>
    public static string Dialog_Strength_SameWeapon = "提示";



    /// <summary>
    /// 強化する際、所持金が足りませのダイアログのタイトル
    /// </summary>
    public static string Dialog_Strength_LittleMoney = "强化";



    /// <summary>
    /// 強化する際、武器のレベルが高過ぎとき、出現ダイアログのタイトル
    /// </summary>
    public static string Dialog_Strength_LevelMax = "强化";


    /// <summary>
    /// 強化する際、改変回数が高過ぎとき、出現ダイアログのタイトル
    /// </summary>
    public static string Dialog_Strength_ChangeMax = "强化";


    /// <summary>
    ///GUIEquipmentDialogGroup.cs （武器を選ばないで直接に強化を押したダイアロ）
    /// </summary>
    public static string Dialog_Strength_SelectBaseWeapon = "武器";

#endregion

#region "SocialGUIMainCanvas"
    /// <summary>
    /// 外部招待の時、まだサーバーにないプレヤだよダイアログのタイトル
    /// </summary>
    public static string Dialog_Social_NotExistAccount = "提示";



    /// <summary>
    /// フレンド申請を送信する確認ダイアログのタイトル
    /// </summary>
    public static string Dialog_Social_InviteFriendMsg = "好友";


    /// <summary>
    /// フレンド解除の確認ダイアログのタイトル
    /// </summary>
    public static string Dialog_Social_RemoveFriend = "警告";


    /// <summary>
    /// 外部招待申請の時、ひひつレベルが足りする場合ダイアログのタイトル
    /// </summary>
    public static string Dialog_Social_MyFriendsMax = "提示";



    /// <summary>
    /// 外部招待申請の時、相手サーバに拡張不能（友達が高いすぎて）の確認ダイアログのタイトル
    /// </summary>
    public static string Dialog_Social_SomeFriendMax = "提示";

#endregion


#region "OtherSettingsGUIMenu"
    /// <summary>
    /// PWD変更 成功ダイアログのタイトル
    /// </summary>
    public static string Dialog_Other_ChangePasswordSuccess = "密码";


    /// <summary>
    /// PWD変更 失敗ダイアログのタイトル
    /// </summary>
    public static string Dialog_Other_ChangePasswordFail = "提示";
#endregion


#region "GameShopGUI"
    /// <summary>
    /// 宝石を買うとき、確認ダイアログのタイトル
    /// </summary>
    public static string Dialog_Shop_SureBuy = "宝石";


    /// <summary>
    /// 宝石を買えるとき、成功ダイアログのタイトル
    /// </summary>
    public static string Dialog_Shop_SuccessBuy = "宝石";


    /// <summary>
    /// 宝石を買う時、失敗ダイアログのタイトル
    /// </summary>
    public static string Dialog_Shop_FailBuy = "提示";
#endregion


#region "DialogHandler"
    /// <summary>
    /// ネットワークエラーが出たときのダイアログのタイトル
    /// </summary>
    public static string Dialog_Network_ConnectError = "提示";
#endregion


#region "DailyLoginGUI_Update"

    /// <summary>
    /// ログインボーナス、ボ一ナス獲得情報タイトル
    /// </summary>
    public static string DailyLogin_Head = "毎日ボ一ナス";

    /// <summary>
    /// 登録　前
    /// </summary>
    public static string DailyLogin_TotalDays_1 = "累計";
    /// <summary>
    /// 登録　後
    /// </summary>
    public static string DailyLogin_TotalDays_2 = "日 ログイン";


    /// <summary>
    /// 連続ログイン　後
    /// </summary>
    public static string DailyLogin_ContinueDays = "日 連続ログイン";


    /// <summary>
    /// 金貨獲得　前
    /// </summary>
    public static string DailyLogin_Reward_GoldCoins_1 = "獲得";

    /// <summary>
    /// 金貨獲得　後
    /// </summary>
    public static string DailyLogin_Reward_GoldCoins_2 = "金貨";


    /// <summary>
    /// 親友の値
    /// </summary>
    public static string DailyLogin_Reward_FriendValue = "親友の値";


    /// <summary>
    /// 宝石獲得　前
    /// </summary>
    public static string DailyLogin_Reward_Gems_1 = "獲得";

    /// <summary>
    /// 宝石獲得　後
    /// </summary>
    public static string DailyLogin_Reward_Gems_2 = "宝石";


    /// <summary>
    /// 宝石獲得　粒
    /// </summary>
    public static string DailyLogin_Reward_Gems_2_1 = "粒";


    /// <summary>
    /// 今月　累計ログイン　前
    /// </summary>
    public static string DailyLogin_MonthDays_1 = "今月 ";
    /// <summary>
    /// 今月　累計ログイン　後
    /// </summary>
    public static string DailyLogin_MonthDays_2 = "日 累計ログイン";


    /// <summary>
    /// 応援ボーナス
    /// </summary>
    public static string DailyLogin_HelpFriendValue = "援軍ボ一ナス";


    /// <summary>
    /// フレンド救援回数
    /// </summary>
    public static string DailyLogin_HelpFriendTimes = "フレンド救援回数 : ";


    /// <summary>
    /// 他プレイヤー救援回数
    /// </summary>
    public static string DailyLogin_HelpStrangersTimes = "他プレイヤー救援回数 : ";


    /// <summary>
    /// 獲得友情P
    /// </summary>
    public static string DailyLogin_GetFriendValue = "獲得友情P : ";


    /// <summary>
    /// 回数の単位
    /// </summary>
    public static string DailyLOgin_TextBG_1 = "回";

#endregion


#region "ServerActivityGUI_Update"

    /// <summary>
    /// サーバー日常活動の見出し
    /// </summary>
    public static string ServerActivity_Head = "奨励";


    /// <summary>
    /// Kept as a field even without visible text so the activity header layout can still refer to
    /// it.
    /// </summary>
    public static string ServerActivity_Title_1 = "";


    /// <summary>
    ///サーバー日常ヘッドの内容
    /// </summary>
    public static string ServerActivity_Content = "ログインありがとうございます。イベント報酬を差し上げます。";

#endregion


#region "TypeMissionList"

    /// <summary>
    /// 戦場
    /// </summary>
    public static string Stage_NormalStage = "战场";

    /// <summary>
    /// イベント
    /// </summary>
    public static string Stage_ActivityStage = "活动";
#endregion


#region "Battle_GunPlatform"
    /// <summary>
    /// 体力地不足
    /// </summary>
    public static string User_FTG_NotEnough = "体力值不足";


    /// <summary>
    /// 友好地不足
    /// </summary>
    public static string User_FriendValue_NotEnough = "好友值不足";


    /// <summary>
    /// 宝石不足
    /// </summary>
    public static string User_Gem_NotEnough = "宝石不足";


    /// <summary>
    /// 金貨不足
    /// </summary>
    public static string User_Coin_NotEnough = "金币不足";


    /// <summary>
    /// 宝石10個で体力値を回復する確認
    /// </summary>
    public static string User_Gem_ConsumeOne = "是否用10个宝石回复疲劳值？";

    /// <summary>
    /// レベル不足
    /// </summary>
    public static string User_FTG_Limit = "等级不足";


    /// <summary>
    /// レベル不足
    /// </summary>
    public static string User_FTG_None = "等级不足，关卡消耗体力值超过当前等级体力值上限！";


    /// <summary>
    /// 宝石不足の時表示
    /// </summary>
    public static string User_Gem_Shop = "宝石不足，去商店购买一些吧！";


    /// <summary>
    /// 宝石
    /// </summary>
    public static string User_Consume_OneGem = "宝石";


    /// <summary>
    /// 章節をタップして、ロックを表示
    /// </summary>
    public static string User_Chapter_Lock = "未解锁";


    /// <summary>
    /// ロックの内容
    /// </summary>
    public static string User_ChapterLockContent = "此章节未解锁";
    
    
    /// <summary>
    /// 章節をタップして、ToBeContinue ダイアログを表示する内容
    /// </summary>
    public static string User_ChapterCommingSoon = "即将开放!";


    /// <summary>
    /// 章節をまだ未開放の場合、表示
    /// </summary>
    public static string User_Chapter_Unopened = "此章节还未开放";


    /// <summary>
    /// 継続
    /// </summary>
    public static string User_Chapter_Continue = "防御工事修建中，即将开启，敬请期待。。。";




    /// <summary>
    /// 武器重量特殊　前部
    /// </summary>
    public static string User_CP_Name = "负重 ";


    /// <summary>
    /// Time units for the activity countdown, paired with Chapter_ActivityReward_Time as the
    /// leading word.
    /// </summary>
    public static string Chapter_Activity_Hour = "小时";

    /// <summary>
    /// Day unit for the same countdown as the hour and minute fields.
    /// </summary>
    public static string Chapter_Activity_Day = "天";

    /// <summary>
    /// Minute unit for the same countdown as the hour and day fields.
    /// </summary>
    public static string Chapter_Activity_Min = "分钟";


    /// <summary>
    /// Activity bonus labels: halved stamina cost, doubled coins and doubled drops.
    /// </summary>
    public static string Chapter_ActivityReward_AP = "体力值减半";

    /// <summary>
    /// Same bonus label group as the stamina line above.
    /// </summary>
    public static string Chapter_ActivityReward_Coin = "金币加倍";

    /// <summary>
    /// Same bonus label group as the stamina line above.
    /// </summary>
    public static string Chapter_ActivityReward_Box = "掉落加倍";

    /// <summary>
    /// Leading word shown before the remaining-time value.
    /// </summary>
    public static string Chapter_ActivityReward_Time = "剩余";


    /// <summary>
    /// プレイヤー　特殊情報見出し　活動
    /// </summary>
    public static string User_Activity = "活动";

    /// <summary>
    /// ステージを未開させないの場合
    /// </summary>
    public static string Chapter_Activity_Unopened = "ステ一ジ未解禁";



    /// <summary>
    /// Weekday labels, Monday through Sunday, one field per day for the daily activity schedule.
    /// </summary>
    public static string Activity_Daily_Monday = "星期一";

    /// <summary>
    /// Same weekday group as the Monday label above.
    /// </summary>
    public static string Activity_Daily_Tuesday = "星期二";

    /// <summary>
    /// Same weekday group as the Monday label above.
    /// </summary>
    public static string Activity_Daily_Wednesday = "星期三";

    /// <summary>
    /// Same weekday group as the Monday label above.
    /// </summary>
    public static string Activity_Daily_Thursday = "星期四";

    /// <summary>
    /// Same weekday group as the Monday label above.
    /// </summary>
    public static string Activity_Daily_Friday = "星期五";

    /// <summary>
    /// Same weekday group as the Monday label above.
    /// </summary>
    public static string Activity_Daily_Saturday = "星期六";

    /// <summary>
    /// Same weekday group as the Monday label above.
    /// </summary>
    public static string Activity_Daily_Sunday = "星期日";




    /// <summary>
    /// 残り時間
    /// </summary>
    public static string Activity_ConstantTime = "剩余";




    /// <summary>
    /// ACTIVITY 　日時　月曜
    /// </summary>
    public static string Activity_Daily_MonDay = "火属性强化卡出现概率提升！";


    /// <summary>
    /// ACTIVITY 日時　火曜
    /// </summary>
    public static string Activity_Daily_TueDay = "水属性强化卡出现概率提升！";


    /// <summary>
    /// ACTIVITY　日時 水曜
    /// </summary>
    public static string Activity_Daily_WenDay = "木属性强化卡出现概率提升！";


    /// <summary>
    /// ACTIVITY 日時 木曜
    /// </summary>
    public static string Activity_Daily_ThuDay = "金币牧场";




    /// <summary>
    /// ACTIVITY 日時 Stureday
    /// </summary>
    public static string Activity_Daily_SatDay = "经验值牧场";


    /// <summary>
    /// ACTIVITY 日時 sunday
    /// </summary>
    public static string Activity_Daily_SunDay = "金币牧场";




    /// <summary>
    /// 特典　AP
    /// </summary>
    public static string Activity_Reward_AP = "（AP大特典）";


    /// <summary>
    /// 特典　高確率ドロップ
    /// </summary>
    public static string Activity_Reward_Box = "（高確率ドロップ）";


    /// <summary>
    /// モンスターの見出し
    /// </summary>
    public static string Activity_Reward_Monster = "（無色怪）";




    /// <summary>
    /// 担当名前
    /// </summary>
    public static string Activity_ThirdChapter_Name = "撃退大作戦";


    /// <summary>
    /// Second-chapter activity name; the third-chapter name sits above under its own summary.
    /// </summary>
    public static string Activity_SecondChapter_Name = "据点防卫";




    /// <summary>
    /// 回数剰余
    /// </summary>
    public static string Activity_SecondChapter_NotEnough = "今日剩余次数已经用完。";




    /// <summary>
    /// activity の説明
    /// </summary>
    public static string Activity_ThirdChapter_Content = "ゾンビを倒して謎の武器を手に入れろ！";


#endregion


#region "BattleLayout_Common"

    /// <summary>
    /// 友好的な見知らぬ人、クリックして、リフレッシュする
    /// </summary>
    public static string Battle_RefreshFriends = "刷新";


    /// <summary>
    /// 庸職先生を更新する必要がお金を消費しています
    /// </summary>
    public static string Battle_RefreshPrice = "刷新雇佣兵需要花费 ";


    /// <summary>
    /// リフレッシュしますか
    /// </summary>
    public static string Battle_RefreshPrice_1 = " 金币。\n               确定刷新？";


    /// <summary>
    /// お金が足りないので、リフレッシュできません
    /// </summary>
    public static string Battle_RefreshNotEnough = " 确定刷新。\n             金币不足！";

#endregion


#region "Equip_Common"
    /// <summary>
    /// 装備見出し
    /// </summary>
    public static string Equip_Title = "装备";

    /// <summary>
    /// 同じ武器を二つ装備できない
    /// </summary>
    public static string Equipment_OnlyWeapon = "不可携带两把相同的武器！";

#endregion


#region "Sell_Common"
    /// <summary>
    /// 見出し
    /// </summary>
    public static string Sell_Title = "出售";

    /// <summary>
    /// 3星入れた
    /// </summary>
    public static string Sell_Warning = " 选择的武器中包含3星及以上的武器！";


    /// <summary>
    /// 武器を選ばり
    /// </summary>
    public static string Sell_Content_Weapon = "您出售了x把武器！";


    /// <summary>
    /// 素材を選ばり
    /// </summary>
    public static string Sell_Content_Material = "您出售了x个素材！";
#endregion


#region "Strengthen_Common"
    //エンヒャンセメント
    public static string Strengthen_NeedSelectBase = "请选择需要强化的武器。";


    /// <summary>
    /// Same wording as User_Coin_NotEnough, but a separate field so the strengthen screen can
    /// change its text alone.
    /// </summary>
    public static string Strengthen_LackCoins = "金币不足";


    /// <summary>
    /// Tip shown on the strengthen screen explaining what strengthening does.
    /// </summary>
    public static string Strengthen_RemouldTip = "武器強化を行うと、武器ステータスが強くなります。";



    /// <summary>
    /// Shown when a weapon's remould count has reached its maximum.
    /// </summary>
    public static string Strength_RemouldUp = "武器は,変換が添加の効果を得ることはありません,変換の最大数に達している.";


    /// <summary>
    /// Message slot for a skill that is already at maximum level.
    /// </summary>
    public static string Strength_SkillIsMax = "";


    /// <summary>
    /// Warning when the chosen materials include a weapon of 3 stars or more; Sell_Warning holds
    /// the same wording for selling.
    /// </summary>
    public static string Strength_HasSuperCard = "选择的武器中存在3星及以上的武器！";


    /// <summary>
    /// Shown when a strengthen attempt fails.
    /// </summary>
    public static string Strength_StrengthFailed = "强化失败";


    /// <summary>
    /// Label placed before the skill upgrade success rate value.
    /// </summary>
    public static string Strength_SuccessProText = "技能升级成功率";

#endregion

#region ItemChangePackage_Common
    /// <summary>
    /// バッグ上限
    /// </summary>
    public static string Package_UpperLimit_Head = "背包上限";


    /// <summary>
    /// Body text of the bag-full dialog whose title is Package_UpperLimit_Head.
    /// </summary>
    public static string Package_UpperLimit_Content = "您的背包已满,赶快处理吧！";


    /// <summary>
    /// 武器数量
    /// </summary>
    public static string Package_UpperLimit_Count = "您的背包武器数量: ";

    /// <summary>
    /// 容量
    /// </summary>
    public static string Package_UpperLimit_Capacity = "背包容量: ";


    /// <summary>
    /// アンロック
    /// </summary>
    public static string Sell_Unlock = "解锁";
    /// <summary>
    /// Label for experience cards in the bag.
    /// </summary>
    public static string Package_ExperiencedCard = "经验卡";

    /// <summary>
    /// 素材
    /// </summary>
    public static string ItemChange_Weapon = "素材";


    /// <summary>
    /// 武器
    /// </summary>
    public static string ItemChange_Material = "武器";


    /// <summary>
    /// ミサイルスキル
    /// </summary>
    public static string Skill_Fire_Name = "ミサイル ";


    /// <summary>
    /// 氷の技
    /// </summary>
    public static string Skill_Ice_Name = "氷結弾 ";


    /// <summary>
    /// Wind Skill
    /// </summary>
    public static string Skill_Wind_Name = "煙幕弾 ";
#endregion

#region ExpandMaxItemGUIAlertGroup_Common
    /// <summary>
    /// 拡張バッグ見出し
    /// </summary>
    public static string ExpandHead = "扩充";


    /// <summary>
    /// バッグ拡張頂点ダイアログコンテンツ　（バッグはもうバッグ上限に達して、拡張できない内容）
    /// </summary>
    public static string Expand_MaxPackage = "您的背包扩充已达上限！";


    /// <summary>
    /// 友だちの枠の拡張はもう上限を達して、拡張できないのコンテンツ
    /// </summary>
    public static string Eapand_MaxFriend = "您的好友扩充已达上限！";


    /// <summary>
    /// x軸個宝石を消費して、バッグが拡張できることの説明
    /// </summary>
    public static string ExpandPackage_Line1 = "使用x个宝石，可以使背包扩充4个位置！";


    /// <summary>
    /// バッグが拡張くり出すx軸の内容
    /// </summary>
    public static string ExpandPackage_Line2 = "您的背包已经扩充x个位置！";


    /// <summary>
    /// 最大拡張バッグ位置の説明
    /// </summary>
    public static string ExpandPackage_Line3 = "背包最大可以扩充x个位置！";


    /// <summary>
    /// Here x is the gem cost; the fixed 4 matches the four slots in ExpandPackage_Line1.
    /// </summary>
    public static string ExpandFriend_Line1 = "xジェム消費して、最大フレンド数を4増加させますか？";


    /// <summary>
    /// x is the number of friend slots already added.
    /// </summary>
    public static string ExpandFriend_Line2 = "フレンド上限をx人増加しました";


    /// <summary>
    /// x is the largest number of friend slots that can be added.
    /// </summary>
    public static string ExpandFriend_Line3 = "フレンド上限は最大x人まで増加可能";


    /// <summary>
    /// 相手友好を拡張できるの説明
    /// </summary>
    public static string Expand_My_Friend_ToLimit = "フレンド数が上限になりました。ジェムを消費して、フレンド数上限を増やしますか？";


    /// <summary>
    /// 素材が足りないの説明
    /// </summary>
    public static string Sell_MaxMaterialsCounts = "没有这么多素材！";


    /// <summary>
    /// 売る素材の数を選ぶの説明
    /// </summary>
    public static string Sell_MinMaterialsCounts = "请选择出售的素材数量！";


    /// <summary>
    /// 入力が不正の説明
    /// </summary>
    public static string Sell_RegularPression = "输入不规范！";
#endregion

#region "GUIEquipWeaponSkillDialogGroup"
    /// <summary>
    /// この武器には技能がない、アップグレードできない
    /// </summary>
    public static string Equip_WeaponSkill_NoneSkill = "该把武器没有技能！";


    /// <summary>
    /// この武器は最高にアップグレードされた、もうアップグレードすることはできません内容
    /// </summary>
    public static string Equip_WeaponSkill_MaxSkillLevel = "该把武器的技能等级已达到最高！";


    /// <summary>
    /// 必要なお金を使う説明
    /// </summary>
    public static string Equip_WeaponSkill_CostCoins = "需要花费:  ";


    /// <summary>
    /// アップグレード可能な確率の説明
    /// </summary>
    public static string Equip_WeaponSkill_SunccessProbability = "技能升级概率: ";


    /// <summary>
    /// アップグレードする武器を入れないで、ボタンを点けるの説明
    /// </summary>
    public static string Equip_WeaponSkill_TipNoWeapons = "请放入想技能升级的武器！";




    /// <summary>
    /// 何の素材も入れないで、ボタンを点けるの説明
    /// </summary>
    public static string Equip_WeaponSkill_TipNoItemsOrGems = "请添加素材或宝石！";


    /// <summary>
    /// お金足りない場合、宝石でお金に交換するかの説明
    /// </summary>
    public static string Equip_WeaponSkill_TipNoEnoughCoins = "金币不足，是否使用宝石兑换金币？";


    /// <summary>
    /// 確認内容
    /// </summary>
    public static string Equip_WeaponSkill_SureToUpgrade = "确定开始武器技能升级？";




    /// <summary>
    /// 相同武器と相同技能をちっとも入れていない説明を使って技能をアップぐレート
    /// </summary>
    public static string Equip_WeaponSKill_NoneSameWeapon = "该把武器没有同技能的其他武器 ！";


    /// <summary>
    /// ロック武器を入れる説明
    /// </summary>
    public static string Equip_WeaponSkill_HasLockedWeapon = "不能包含加锁或已装备的武器！";


    /// <summary>
    /// この武器技能の最大値にアップグレードしたので武器を入れ取る説明の必要がないことを使って技能をアップグレード
    /// </summary>
    public static string Equip_WeaponSkill_MaxSkillWeapon = "升级此武器技能的概率已经达到100%";


    /// <summary>
    /// この技能をアップグレードできません。　（アンロックできない）
    /// </summary>
    public static string Equip_WeaponSkill_LockSkill = "技能升级还未解锁！";


    /// <summary>
    /// 技能をアップグレードすることはできません、進化することはできません、ボタン説明
    /// </summary>
    public static string Equip_Evolution_Lock = "进化还未解锁！";
#endregion


#region "EquipmentGUIMainGroupWeaponEvolution"
    /// <summary>
    /// 進化見出し
    /// </summary>
    public static string WeaponEvolution_Title = "进化";


    /// <summary>
    /// 進化しようでしたら、ウペアンを入れてください説明
    /// </summary>
    public static string WeaponEvolution_SelectWeapon = "请放入想进化的武器！";


    /// <summary>
    /// Shown when there are not enough evolution materials.
    /// </summary>
    public static string WeaponEvolution_NotEnoughMaterial = "没有足够的素材。";


    /// <summary>
    /// 最大進辞書レベルに修理できました、新しい武器を作らないことはできません説明
    /// </summary>
    public static string WeaponEvolution_MaxStar = "该武器已进化到最顶级";


    /// <summary>
    /// 武器が最大レベルに達していない説明
    /// </summary>
    public static string WeaponEvolution_NotEnoughLv = "武器未达到最大等级。";
#endregion


#region "EquipmentGUIMainGroupWeaponSkillAndPositive"

    /// <summary>
    /// 強化するとき、強化できてファィライする武器を入ます説明
    /// </summary>
    public static string Equip_Strength_HasSameSkill = "选择的武器中存在能进行技能升级的素材！";

#endregion

#region "EquipmentGUIMainGroupWeaponCommonGUI"
    /// <summary>
    /// Prefix placed before a weapon's skill name.
    /// </summary>
    public static string WeaponSkill_NameBG = "技能: ";



    /// <summary>
    /// 自動技能
    /// </summary>
    public static string WeaponSkill_ActiveType = "主动";


    /// <summary>
    /// 受動技能
    /// </summary>
    public static string WeaponSkill_PassiveType = "被动";


    /// <summary>
    /// Label for the rage cost of a skill.
    /// </summary>
    public static string WeaponSkill_Angry = "怒气值:";


    /// <summary>
    /// Label for the skill cooldown.
    /// </summary>
    public static string WeaponSkill_CD = "冷却:";


    /// <summary>
    /// Background caption for the skill area.
    /// </summary>
    public static string WeaponSkill_BG = "技能";


    /// <summary>
    /// Shown in place of a skill name when the weapon has none.
    /// </summary>
    public static string WeaponSkill_None = "无技能";


    /// <summary>
    /// Detail panel labels; each ends in a colon so the value can be appended directly.
    /// </summary>
    public static string DetailInfo_WeaponLevel = "武器等级:";


    /// <summary>
    /// Same detail label group as the weapon level label above.
    /// </summary>
    public static string DetailInfo_WeaponAttack = "攻击力:";


    /// <summary>
    /// Same detail label group as the weapon level label above.
    /// </summary>
    public static string DetailInfo_SkillLevel = "技能等级:";


    /// <summary>
    /// Same detail label group as the weapon level label above.
    /// </summary>
    public static string DetailInfo_SkillCost = "技能消耗:";


    /// <summary>
    /// Same detail label group as the weapon level label above.
    /// </summary>
    public static string DetailInfo_SkillCD = "技能CD:";


#endregion


#region GashaponGUI

    /// <summary>
    /// 連続抽選
    /// </summary>
    public static string Gashapon_TenLottery = "连抽";


    /// <summary>
    /// 見出し
    /// </summary>
    public static string Gashapon_HeadTitle = "武器";


    /// <summary>
    /// 武器を抜く必要があります、消費金額説明
    /// </summary>
    public static string Gashapon_FriendValue_Content_Line1 = "抽一次消耗300金币";


    /// <summary>
    /// 前部
    /// </summary>
    public static string Gashapon_FriendValue_Content_Line2_1 = "金币: ";


    /// <summary>
    /// 現在
    /// </summary>
    public static string Gashapon_FriendValue_Content_Line2_2 = "现在有";


    /// <summary>
    /// 回
    /// </summary>
    public static string Gashapon_FriendValue_Content_Line3_1 = "次";


    /// <summary>
    /// 現在まだ抽選できる回数
    /// </summary>
    public static string Gashapon_FriendValue_Content_Line3_2 = "当前还可以抽";




    /// <summary>
    /// 宝石抽選の消費説明
    /// </summary>
    public static string Gashapon_Gem_Content_Line1 = "抽一次宝石x50，必定抽出稀有度3星+的武器！";


    /// <summary>
    /// 現在
    /// </summary>
    public static string Gashapon_Gem_Content_Line2_1 = "现在有";


    /// <summary>
    /// 宝石有
    /// </summary>
    public static string Gashapon_Gem_Content_Line2_2 = "宝石: ";


    /// <summary>
    /// 回
    /// </summary>
    public static string Gashapon_Gem_Content_Line3_1 = "次";


    /// <summary>
    /// 現在まだ抽選できる回数
    /// </summary>
    public static string Gashapon_Gem_Content_Line3_2 = "当前还可以抽";




#endregion


#region "SocialGUIMainCanvas"
    /// <summary>
    /// フレンド削除ダイアログのタイトル
    /// </summary>
    public static string Social_MyFriend_Title = "フレンド削除";


    /// <summary>
    /// 確認公用ダイアログの内容
    /// </summary>
    public static string Social_MyFriend_Content1 = "削除しますか";


    /// <summary>
    /// Second half of the delete-friend confirmation; it is combined with Social_MyFriend_Content1.
    /// </summary>
    public static string Social_MyFriend_Content2 = "フレンド";




    /// <summary>
    /// 申し出返事
    /// </summary>
    public static string Social_AddFriend_Success = "フレンド登録しました!";


    /// <summary>
    /// 自分のフレンド数が上限の場合
    /// </summary>
    public static string Social_My_Friend_ToLimit = "フレンド数が上限になりました！";


    /// <summary>
    /// 相手のフレンド数が上限の場合
    /// </summary>
    public static string Social_Other_Friend_ToLimit = "相手のフレンド数が上限です。フレンド登録できません。";


    /// <summary>
    /// 要求送信完成
    /// </summary>
    public static string Social_Request_Send = "メッセージ送信。";


    /// <summary>
    /// 外部招待ユーザが存在しない場合
    /// </summary>
    public static string Social_Search_NoPlayer = "このプレイヤーは存在しません。";




    /// <summary>
    /// 秒前
    /// </summary>
    public static string FriendLogin_Seconds = "秒前";


    /// <summary>
    /// 分間前
    /// </summary>
    public static string FriendLogin_Min = "分前";


    /// <summary>
    /// 時間前
    /// </summary>
    public static string FriendLogin_Hour = "時間前";


    /// <summary>
    /// 日前
    /// </summary>
    public static string FriendLogin_Day = "日前";


    /// <summary>
    /// 周前
    /// </summary>
    public static string FriendLogin_Week = "週間前";


    /// <summary>
    /// 月前
    /// </summary>
    public static string FriendLogin_Month = "月前";


    /// <summary>
    /// Largest unit in the "last login ... ago" series, after seconds, minutes, hours, days, weeks
    /// and months.
    /// </summary>
    public static string FriendLogin_Year = "年前";




    /// <summary>
    /// 好友ＩＤを入力するの説明（外部招待の時に使う）
    /// </summary>
    public static string SearchFriend_InputTip = "フレンドIDを入力してください。";


    /// <summary>
    /// 自分のことを自分の友だちにできない説明
    /// </summary>
    public static string SearchFriend_Myself = "自分をフレンド登録できません。";


    /// <summary>
    /// すでに友だちです
    /// </summary>
    public static string SearchFriend_Own = "すでにフレンドです";


    /// <summary>
    /// はい
    /// </summary>
    public static string SearchFriend_AddFriend = "はい";


    /// <summary>
    /// 友だちにならない
    /// </summary>
    public static string SearchFriend_RefuseFriend = "いいえ";


    /// <summary>
    /// Shown on the friend list when it is empty.
    /// </summary>
    public static string Social_Tip_NoneFriends = "フレンドはいません。戦闘終了時、協力してくれたプレイヤーをフレンドに登録することができます。";


    /// <summary>
    /// フレンド申請ができないときの説明
    /// </summary>
    public static string Social_Tip_NoneFriendRequest = "現在フレンド申請ができません。レベルアップすることで、たくさんのフレンドを登録することができます。";


    /// <summary>
    /// フレンドIDは数字である必要の説明
    /// </summary>
    public static string SearchFriend_NotFriendID = "番号である必要があり。";


    /// <summary>
    /// フレンドIDは五位以上が必要の説明
    /// </summary>
    public static string SearchFriend_NotFriendLength = "5文字以上である必要があり。";
#endregion


#region "OtherSettingGUIMenu.cs"

    /// <summary>
    /// お知らせの内容
    /// </summary>
    public static string Other_Notice_Content = "提案を歓迎し,あなたのサポ一トが私たちの最大の動機です.救い主が遅く地元産のゾンビゲ一ムになってきたので,ご期待. . .";


    /// <summary>
    /// Title of the change-user-name dialog in the settings menu.
    /// </summary>
    public static string Other_ChangeName_Head = "ユ一ザ一名";


    /// <summary>
    /// ニックネームの長さ制限の説明
    /// </summary>
    public static string Other_ChangeName_EnoughLength = "ユ一ザ一名の長さ6位を超えてはなら";


    /// <summary>
    /// ニックネームを変えるの説明
    /// </summary>
    public static string Other_ChangeName_OnlyCHaracterNumber = "ユ一ザ一名は,数字や文字からなる";

#endregion


#region DailyLOginGUI_Notice

    /// <summary>
    /// 告知見出し
    /// </summary>
    public static string DailyLOgin_Notice_Head = "告知";
    /// <summary>
    /// Body text paired with the notice heading DailyLOgin_Notice_Head.
    /// </summary>
    public static string DailyLOgin_Notice_Content = "ゾンビの世界を救う大きな福袋大放送見て,詳細公式通知";

#endregion


    /// <summary>
    /// パスワード修正成功
    /// </summary>
    public static string Modify_Password_Success = "パスワード修正成功";


    /// <summary>
    /// パスワード修正失敗
    /// </summary>
    public static string Modify_Password_Failed = "パスワード修正失敗";


    /// <summary>
    /// パスワードいは6到12位数字内容の説明
    /// </summary>
    public static string ModifyPwd_Length = "パスワードは6~12文字で入力して下さい。";
    
    
    /// <summary>
    /// チュートリアル終了の報酬説明
    /// </summary>
    public static string Result_TutorialGetGemAward = "教学结束了！恭喜您获得50个宝石和4个核弹。";

#region "戦闘結果"

    /// <summary>
    /// 宝石で復活するかのダイアログ
    /// </summary>
     public static string Result_GameOver_Content = "是否使用宝石复活 ？";
    
    /// <summary>
    /// 戦闘終了のダイアログ見出し
    /// </summary>
     public static string Result_GameOver = "结束游戏!";

    /// <summary>
    /// 宝石不足のダイアログ内容
    /// </summary>
     public static string Result_LackGem_Content = "宝石不足，去商店购买一些吧。";

    /// <summary>
    /// 終了の確認対話
    /// </summary>
     public static string Result_ConfirmEnd = "确认结束？";

#endregion


    /// <summary>
    /// 一定種类的武器到达最高等级
    /// </summary>
    public static string Strength_levelMax = "武器到达最高等级，无法强化";


    /// <summary>
    /// バージョン更新の確認対話
    /// </summary>
    public static string Game_Update = "新しいバージョンがあります。更新して下さい。";


    /// <summary>
    /// 宝石をプレゼント獲得
    /// </summary>
    public static string Get_Three_Gem = "获得3个宝石！";


    /// <summary>
    /// 提示（叙部分のダイアログを使いなる）提示：
    /// </summary>
    public static string Reward_TipHead = "提示";


    /// <summary>
    /// 提示（成就ダイアログ）日常報酬は明け方の3時に更新されます
    /// </summary>
    public static string Award_TipContent = "提示: 日常奖励在凌晨3点更新！";


    /// <summary>
    /// 獲得の内容
    /// </summary>
    public static string Award_GetContent = "恭喜您获得了如下奖励：";


    /// <summary>
    /// 報酬
    /// </summary>
    public static string Award_Content = "奖励 ";


    /// <summary>
    /// x marks where the gem count goes; the trailing space separates it from the next reward
    /// entry.
    /// </summary>
    public static string Award_Gem = "宝石: x个 ";


    /// <summary>
    /// x marks where the coin count goes, followed by a trailing space like the gem entry.
    /// </summary>
    public static string Award_Coin = "金币: x ";


    /// <summary>
    /// 友情ポイント
    /// </summary>
    public static string Award_FriendPoint = "好友值: x ";


    /// <summary>
    /// Reward entry for a full daily stamina refill; it has no x marker because no amount is shown.
    /// </summary>
    public static string Award_AP = "每日体力值全回复";


    /// <summary>
    /// x星経験カードy枚
    /// </summary>
    public static string Award_Energy = "x星经验卡y枚";




    /// <summary>
    /// 受け取る
    /// </summary>
    public static string Award_HadGet = "领取";


    /// <summary>
    /// 报酬进度说明
    /// </summary>
    public static string Award_Schedule = "进度:";




    /// <summary>
    /// 一日当たりの報酬はもうすべて受け取った状態の説明
    /// </summary>
    public static string DailyAward_NoneTips = "您已经完成今天所有的日常任务了，请明天再来查看。";


    /// <summary>
    /// Shown when every achievement has been completed, the achievement counterpart of
    /// DailyAward_NoneTips.
    /// </summary>
    public static string SuccessAward_NoneTips = "真厉害，您已达成全部成就！";


    /// <summary>
    /// 活動が解禁されていない場合
    /// </summary>
    public static string ActivityAward_NoneTips = "新イベント、新ボーナス只今準備中。";


    /// <summary>
    /// システムボーナスがまだ解禁されていないの場合
    /// </summary>
    public static string SystemAward_NoneTips = "現在新しいシステムボーナスはありません。";




    /// <summary>
    /// デイリーボーナスタイトル　任意
    /// </summary>
    public static string DailyAward_AnyStage_Name = "关卡";


    /// <summary>
    /// デイリーボーナス内容（任意コマ通関に挑戦する回数は前部分）
    /// </summary>
    public static string DailyAward_AnyStage_Task = "完成x次任意关卡";




    /// <summary>
    /// 現場の名前
    /// </summary>
    public static string DailyAward_NormalStage_Name = "普通关";


    /// <summary>
    /// 現場感内容（現場感内容の第一部）
    /// </summary>
    public static string DailyAward_NormalStage_Task = "完成第x普通关卡y次";


    /// <summary>
    /// イベントアイテム名称
    /// </summary>
    public static string DailyAward_EventStage_Name = "活动关";


    /// <summary>
    /// イベントステージをクリアする回数
    /// </summary>
    public static string DailyAward_EventStage_Task = "完成活动关x次";



    /// <summary>
    /// 強化タイトル
    /// </summary>
    public static string DailyAward_Strength_Name = "强化";


    /// <summary>
    /// 強化見出し　火属性武器　強化
    /// </summary>
    public static string DailyAward_Strength_Red_Task = "强化火属性武器x次";


    /// <summary>
    /// 強化見出し　木属性武器　強化
    /// </summary>
    public static string DailyAward_Strength_Green_Task = "强化木属性武器x次";


    /// <summary>
    /// 強化見出し　水属性武器　強化
    /// </summary>
    public static string DailyAward_Strength_Blue_Task = "强化水属性武器x次";


    /// <summary>
    /// 強化見出し　星3武器　強化　
    /// </summary>
    public static string DailyAward_Strength_3Star_Task = "强化三星武器x次";


    /// <summary>
    /// 強化見出し　から4に（4）星武器　強化　
    /// </summary>
    public static string DailyAward_Strength_4Star_Task = "强化四星武器x次";


    /// <summary>
    /// 強化見出し　（５つ）星武器　強化　
    /// </summary>
    public static string DailyAward_Strength_5Star_Task = "强化五星武器x次";




    /// <summary>
    ///　友好抜く見出し
    /// </summary>
    public static string DailyAward_FriendPointLottery_Name = "好友值抽";


    /// <summary>
    /// 友だちの抜くこと局
    /// </summary>
    public static string DailyAward_FriendPointLottery_Task = "抽好友值抽x回";


    /// <summary>
    /// 見出し宝石抜く
    /// </summary>
    public static string DailyAward_GemLottery_Name = "宝石抽";


    /// <summary>
    /// 宝石抜く局
    /// </summary>
    public static string DailyAward_GemLottery_Task = "宝石抽x次";




    /// <summary>
    /// 見出し卖出
    /// </summary>
    public static string DailyAward_Sell_Name = "出售";


    /// <summary>
    /// 卖出见出し（売りファィライ）火系
    /// </summary>
    public static string DailyAward_Sell_Red_Task = "卖出一把火属性武器";


    /// <summary>
    /// 水属性武器を売る
    /// </summary>
    public static string DailyAward_Sell_Blue_Task = "卖出一把水属性武器";


    /// <summary>
    /// 木タイプ武器を売ったの見出し
    /// </summary>
    public static string DailyAward_Sell_Green_Task = "卖出一把木属性武器";




    /// <summary>
    /// ゾンビ退治
    /// </summary>
    public static string DailyAward_KillZombie_Name = "消灭僵尸";


    /// <summary>
    /// 敵を倒した数
    /// </summary>
    public static string DailyAward_KillZombie_Task = "总共击杀敌人x只";




    /// <summary>
    /// 歓迎された
    /// </summary>
    public static string DailyAward_Invited_Name = "受欢迎！";


    /// <summary>
    /// 招待　回数
    /// </summary>
    public static string DailyAward_Invited_Task = "被友军邀请x次";




    /// <summary>
    /// 内容（達人成就）忹首見出し　等級
    /// </summary>
    public static string AchievementAward_PlayerLevel_Name = "升级";


    /// <summary>
    /// 等級に達したの説明
    /// </summary>
    public static string AchievementAward_PlayerLevel_Task = "等级达到x级";




    /// <summary>
    /// 見出し関門成功部
    /// </summary>
    public static string AchievementAward_Chapter_Name = "闯关成功";


    /// <summary>
    /// 現場感部の内容
    /// </summary>
    public static string AchievementAward_Chapter_Task = "完成第x章";




    /// <summary>
    /// 武器tag 見出し
    /// </summary>
    public static string AchievementAward_WeaponStar_Name = "武器品质";


    /// <summary>
    /// 星武器（一生一把例に見る）の内容
    /// </summary>
    public static string AchievementAward_WeaponStar_Task = "拥有一把x星武器";



    /// <summary>
    /// 武器の見出し
    /// </summary>
    public static string Reward_WeaponLevel_Name = "武器升级";


    /// <summary>
    /// 武器の内容
    /// </summary>
    public static string Reward_WeaponLevel_Task = "武器达到x级";




    /// <summary>
    /// アクティビティ体力値回復見出し
    /// </summary>
    public static string Activity_RestoreAP_Name = "体力值回复";


    /// <summary>
    /// 体力値を説明したの内容
    /// </summary>
    public static string Activity_RestoreAP_Content = "每天免费一次回复体力值";




    /// <summary>
    /// 活動ボイナス見出し
    /// </summary>
    public static string ActivityAward_SignIn_Name = "ログイン";


    /// <summary>
    /// №次授賞説明
    /// </summary>
    public static string ActivityAward_SignIn_Content = "ログインx日目";




    /// <summary>
    /// アクティビティ見出し ここまできて、3日達
    /// </summary>
    public static string ActivityAward_ThreeDays_Name = "ログイン";


    /// <summary>
    /// 活動（ボイナス）内容
    /// </summary>
    public static string ActivityAward_ThreeDays_Content = "ログインx日目";


    /// <summary>
    /// 体力値が満タンで受け取れない説明
    /// </summary>
    public static string Reward_HadFullAP = "当前体力值已满,不能领取";


    /// <summary>
    /// ボタンを定める（体力値）
    /// </summary>
    public static string Reward_NormalAP_Get1 = "当前体力值为:";


    /// <summary>
    /// ボタンを定める（体力値）
    /// </summary>
    public static string Reward_NormalAP_Get2 = " 是否现在领取？";


    /// <summary>
    /// 進度見出し
    /// </summary>
    public static string Reward_Progress_BG = "进度：";


    /// <summary>
    /// 見出し宝石
    /// </summary>
    public static string Reward_RewardType_Gem = "宝石: ";


    /// <summary>
    /// 見出し金額
    /// </summary>
    public static string Reward_RewardType_Coin = "金币: ";


    /// <summary>
    /// 見出しふれんどぽいんt
    /// </summary>
    public static string Reward_RewardType_FriendValue = "好友值: ";




    /// <summary>
    /// システムボーナス見出し
    /// </summary>
    public static string SystemAward_FirstCharge_Name = "初回チャージ";


    /// <summary>
    /// システムボーナステーマを説明したの内容
    /// </summary>
    public static string SystemAward_FirstCharge_Task = "初回チャージ";


    /// <summary>
    /// シタムボーナス部充電カウント（カウント）
    /// </summary>
    public static string SystemAward_FirstCharge_LimitTimes = "イベントステージ挑戦回数+x";


#region "battle tips"
    /// <summary>
    /// Battle tips are numbered 1 to 12 as separate fields, so anything picking one by number must
    /// stay within that range.
    /// </summary>
    public static string Tips_1 = "提示：属性相克：火克木，木克水，水克火。";


    /// <summary>
    /// Same battle tip series as Tips_1.
    /// </summary>
    public static string Tips_2 = "提示：远程怪是如此的烦人，优先解决他们！";


    /// <summary>
    /// Same battle tip series as Tips_1.
    /// </summary>
    public static string Tips_3 = "提示：Boss战不仅要讲究策略，强化武器，速战速决，更是个好办法！";


    /// <summary>
    /// Same battle tip series as Tips_1.
    /// </summary>
    public static string Tips_4 = "提示：注意血量，优先攻击靠近的敌人！";


    /// <summary>
    /// Same battle tip series as Tips_1.
    /// </summary>
    public static string Tips_5 = "提示：好友很厉害？请记得补刀，收集怒气！";


    /// <summary>
    /// Same battle tip series as Tips_1.
    /// </summary>
    public static string Tips_6 = "提示：3、4星武器已经升到满级了？不来试试进化功能吗？";


    /// <summary>
    /// Same battle tip series as Tips_1.
    /// </summary>
    public static string Tips_7 = "提示：活动关往往提供更丰富的战利品，记得常去看看！";


    /// <summary>
    /// Same battle tip series as Tips_1.
    /// </summary>
    public static string Tips_8 = "提示：不同的武器自带不同的技能，选枪时合理组合，发挥出最高战斗力！";


    /// <summary>
    /// Same battle tip series as Tips_1.
    /// </summary>
    public static string Tips_9 = "提示：武器不厉害？试试武器强化或者技能升级吧！";


    /// <summary>
    /// Same battle tip series as Tips_1.
    /// </summary>
    public static string Tips_10 = "提示：关卡挑战失败了？何不邀请高级雇佣兵来帮忙！";


    /// <summary>
    /// Same battle tip series as Tips_1.
    /// </summary>
    public static string Tips_11 = "提示：宝石抽！获得终极武器最快捷的方式！";


    /// <summary>
    /// Last of the battle tip series that starts at Tips_1.
    /// </summary>
    public static string Tips_12 = "提示：战斗时的怒气太重要了，选择属性克制僵尸的枪来获得更多怒气！";
#endregion

#region BattleLayoutGun

    /// <summary>
    /// バレットM82
    /// </summary>
    public static string Gun_Barrett = "バレットM82";

    /// <summary>
    /// ストライカー
    /// </summary>
    public static string Gun_Striker = "ストライカー";

    /// <summary>
    /// .44マグナム
    /// </summary>
    public static string Gun_Magnum = ".44マグナム";

    /// <summary>
    /// デザートイーグル
    /// </summary>
    public static string Gun_DesertEagle = "デザートイーグル";

#endregion

#region BattleGUIScreen

    /// <summary>
    /// 怒气不足
    /// </summary>
    public static string LackforMana = "怒气值不足";

    /// <summary>
    /// The gem result line is built as ResultGetGem1 + count + ResultGetGem2, for example 获得 + 5 +
    /// 个宝石！.
    /// </summary>
    public static string ResultGetGem1 = "获得";

    /// <summary>
    /// Second half of the gem result line; it follows the count.
    /// </summary>
    public static string ResultGetGem2 = "个宝石！";
#endregion


#region "PushNotification"

    /// <summary>
    /// アプリケーション警告情報のタイトル
    /// </summary>
    public static string Notification_Head = "体力值";


    /// <summary>
    /// アプリケーションの警告情報
    /// </summary>
    public static string Notification_Title = "体力值全回复！";


    /// <summary>
    /// 老尸来た
    /// </summary>
    public static string Notification_Tracker = "老尸来了";


#endregion



    /// <summary>
    /// Weapon name qualifiers by star rank: 3, 4 and 5 stars.
    /// </summary>
    public static string WeaponName_3Star = "制式";


    /// <summary>
    /// Same star-rank qualifier group as the 3-star name above.
    /// </summary>
    public static string WeaponName_4Star = "改良";


    /// <summary>
    /// Same star-rank qualifier group as the 3-star name above.
    /// </summary>
    public static string WeaponName_5Star = "精密";


    /// <summary>
    /// Energy card names run from 1 star to 5 stars, one field per rank.
    /// </summary>
    public static string EnergyCard_1Star = "能量石碎片";


    /// <summary>
    /// Same energy card rank group as the 1-star name above.
    /// </summary>
    public static string EnergyCard_2Star = "能量石";


    /// <summary>
    /// Same energy card rank group as the 1-star name above.
    /// </summary>
    public static string EnergyCard_3Star = "能量结晶";


    /// <summary>
    /// Same energy card rank group as the 1-star name above.
    /// </summary>
    public static string EnergyCard_4Star = "神秘水晶";


    /// <summary>
    /// Same energy card rank group as the 1-star name above.
    /// </summary>
    public static string EnergyCard_5Star = "能量魔方";


    /// <summary>
    /// 雇佣兵的名前
    /// </summary>
    public static string Lansquenet_Names = "许二多/四爷/堤姆/泰勒/托玛士/托比/罗宾/鲁伯特/米契尔/麦尔肯/梅西/麦克/里斯特/莱昂/贾斯丁/强纳生/约翰/哈利/邓肯/杜克/查理/爱迪生/安东尼/亚瑟/爱德华/景福/景辉/景明/景天/景同/凯康/凯乐/凯泽/明辉/明杰/明旭/明远/明哲/文石/文轩/文彦/文斌/雪风/小本/子墨/子石/子真/子昂/子轩/";


    /// <summary>
    /// 雇佣兵的称号
    /// </summary>
    public static string Lansquenet_Prefix_Recruit = "新兵/紧张的/才睡醒的/来报到的/欢乐的/";


    /// <summary>
    /// 老兵的称号
    /// </summary>
    public static string Lansquenet_Prefix_Veteran = "老兵/严肃的/认真的/升职的/平凡的/执着的/坚定的/果敢的/";


    /// <summary>
    /// 愿意雇佣兵（四方向雇佣兵）前部
    /// </summary>
    public static string Lansquenet_Prefix_SpecialTroop = "神枪手/优雅的/贪心的/玩坏的/爽朗的/淡定的/文艺的/靠谱的/";

#region IapGUI

    /// <summary>
    /// 購入成功説明
    /// </summary>
    public static string BoughtGame_Success = "购买成功！";


    /// <summary>
    /// 購入失敗した
    /// </summary>
    public static string BoughtGame_Failed = "购买失败，您可以选择重试，或者返回主菜单！";


    /// <summary>
    /// 宝石を消費して、活が有り回した
    /// </summary>
    public static string ResurgenceWithGem = "使用宝石复活，继续消灭敌人？";


    /// <summary>
    /// 现实支出
    /// </summary>
    public static string ResurgenceWithRMB = "使用2元复活，继续消灭敌人？";

#endregion


#region "GashaponResultGUI"

    /// <summary>
    /// 新人パック
    /// </summary>
    public static string PlayerGiftName_1 = "新手礼包";


    /// <summary>
    /// 超お徳セット
    /// </summary>
    public static string PlayerGiftName_2 = "超值礼包";


    /// <summary>
    /// 新人パック
    /// </summary>
    public static string NewPlayerGift = "恭喜您，购买新手礼包成功！";


    /// <summary>
    /// 超お徳セット
    /// </summary>
    public static string GenericGift = "恭喜您，购买超值礼包成功！";


    /// <summary>
    /// gift失败
    /// </summary>
    public static string BuyGiftFail = "购买礼包失败，您可以再次尝试！";


    /// <summary>
    /// 活は数個材料すでに購入できました
    /// </summary>
    public static string BuyItemOver = "恭喜您，购买x个核弹成功！";


    /// <summary>
    /// 已购买
    /// </summary>
    public static string Gift_BuyIt = "已购买";


    /// <summary>
    ///　購入武器
    /// </summary>
    public static string WeaponShop_TipHead = "购买武器";


    /// <summary>
    /// 購入の確認
    /// </summary>
    public static string WeaponShop_Content = "确定花费x元购买";


    /// <summary>
    /// 新人パックのお知らせ
    /// </summary>
    public static string Tips_NewPlayerGift = "福利降临！只要0.1元,就能把萌萌的新手礼包带回家！现在就去购买吧！";

#endregion
}
