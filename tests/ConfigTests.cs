/*
 * Tests the config layer from end to end. LoadAll runs ConfigManager's loading coroutine to its
 * finish, and the tests then read rows through ConfigFinder and CombineConfigFinder, clear and
 * reload a table, and build global values, texts, random names and taboo filters from the loaded
 * tables. Tables and language settings are static state kept between tests. NamesAreMadeAndChecked
 * and TabooWordsAreFoundAndMasked load the tables themselves, and the language test sets the
 * preference and m_bIsChinese back to fixed values before it ends.
 */
using System.Collections;
using HydraStatic;
using RalriDor;
using UnityEngine;
using Xunit;

public class ConfigTests
{
    /// <summary>
    /// Loads every registered table the way the start scene does, one table a frame.
    /// </summary>
    public static int LoadAll()
    {
        // The loop runs the coroutine synchronously by calling MoveNext until it ends, with no
        // frames in between, and counts each progress callback.
        var calls = 0;
        IEnumerator load = ConfigManager.Instance.LoadAllConfig(p => calls++);
        while (load.MoveNext())
        {
        }
        return calls;
    }

    [Fact]
    public void LoadAllConfigFillsEveryRegisteredTable()
    {
        // Twelve callbacks for twelve registered tables means one progress report per table.
        Assert.Equal(12, LoadAll());
        Assert.Equal(12, ConfigManager.TableHeader.Count);

        var stage = ConfigFinder<StageDataItem>.Find(1u);
        Assert.Equal("step_1", stage.step);
        Assert.Equal(0.2f, stage.thickness);
        // An id with no row gives null rather than throwing.
        Assert.Null(ConfigFinder<StageDataItem>.Find(99u));
        Assert.Equal("Start", ConfigFinder<ResENTextItem>.Find(1u).str);
        // The taboo table is looked up by the word itself, a string key, through the single-type
        // finder.
        Assert.Equal(2u, ConfigFinder<ResTabooWordItem>.Find("shit").id);
        Assert.Equal(100, ConfigFinder<string, ResGlobalCfgItem>.Find("GLOBAL_TYPE_PLAYER_DEFAULT_HEALTH").value);

        // nose_range is the stage row's int column: 2 keys the text rows.
        var combined = CombineConfigFinder<StageDataItem, ResENTextItem, ResCNSTextItem>.Find(1u, "nose_range", "nose_range");
        Assert.Same(stage, combined.cfg1);
        Assert.Equal("Complete", combined.cfg2.str);
        Assert.Equal("完成", combined.cfg3.str);
        // The default key is the uint id: stage 1 keys text row 1.
        Assert.Equal("Start", CombineConfigFinder<StageDataItem, ResENTextItem>.Find(1u).cfg2.str);
        Assert.Equal("开始", CombineConfigFinder<StageDataItem, ResENTextItem, ResCNSTextItem>.Find(1u).cfg3.str);

        // Clearing empties only that one table; the Chinese text table keeps its two rows.
        ConfigManager.Instance.ClearConfig<ConfigData<uint, ResENTextItem>>();
        Assert.Empty(ConfigFinder<ResENTextItem>.GetAll());
        Assert.Equal(2, ConfigFinder<ResCNSTextItem>.GetAll().Count);
        // The English table is reloaded so the steps below, and later tests, see it filled again.
        LoadAll();

        // A key with no GLOBAL_TYPE member is skipped, and the rest still load.
        ConfigFinder<string, ResGlobalCfgItem>.GetAll().Add("GLOBAL_TYPE_PLAYER_LUCK", new ResGlobalCfgItem());
        // InitConfig reads the global table again, including the row just added.
        ValueConfig.Instance.InitConfig();
        Assert.Equal(10, GlobalValue.Get(CommMacro.GLOBAL_TYPE.PLAYER_DEFAULT_DEFENCE));
        // A GLOBAL_TYPE member that has no row in the table throws KeyNotFoundException instead of
        // giving a default.
        Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => GlobalValue.Get(CommMacro.GLOBAL_TYPE.PLAYER_MANA_LEVEL_COEF));
    }

    [Fact]
    public void TextsFollowTheLanguageSetting()
    {
        CommonMethodStatic.InitTextStrDic();
        // With no saved language preference, the system language decides which texts GetStr
        // returns.
        PlayerPrefs.DeleteAll();
        Application.systemLanguage = SystemLanguage.ChineseSimplified;
        CommonMethodStatic.LoadLocalLanguageSet();
        Assert.Equal("确定", CommonMethodStatic.GetStr(1012));
        // A language with no table of its own, French here, falls back to the English texts.
        Application.systemLanguage = SystemLanguage.French;
        CommonMethodStatic.LoadLocalLanguageSet();
        Assert.Equal("Confirm", CommonMethodStatic.GetStr(1012));
        // An id with no text gives an empty string, not null.
        Assert.Equal(string.Empty, CommonMethodStatic.GetStr(1999));
        CommonMethodStatic.m_bIsChinese = true;
        // A saved LocalizationLanguage of 2 overrides the current state and clears m_bIsChinese,
        // even though it was set to true just before.
        PlayerPrefs.SetInt("LocalizationLanguage", 2);
        CommonMethodStatic.LoadLocalLanguageSet();
        Assert.False(CommonMethodStatic.m_bIsChinese);
        // The preference and the static flag are put back because later tests read the same static
        // state.
        PlayerPrefs.DeleteAll();
        CommonMethodStatic.m_bIsChinese = true;

        var time = CommonMethodStatic.GetUTCTimeByTimeStamp(86400);
        // One day of seconds gives 08:00 on 2 January 1970, so the returned time is eight hours
        // past the epoch-plus-one-day instant.
        Assert.Equal(new System.DateTime(1970, 1, 2, 8, 0, 0), time);
        Assert.Equal(time, CommonMethodStatic.GetUTCTimeByMSTimeStamp(86400000L));
        // Converting that time back returns the original 86400 seconds, so the two conversions
        // undo each other.
        Assert.Equal(86400, CommonMethodStatic.GetTimeStampByUTCTime(time));
        // Each pair of hex digits is one channel over 255: FF gives 255/255 = 1, and 80 gives
        // 128/255.
        var color = CommonMethodStatic.HexToColor("FF8000");
        Assert.Equal(1f, color.r);
        Assert.Equal(128 / 255f, color.g, 5);
        // The last placeholder is renumbered to 0 and keeps its format, so {2:N1} becomes {0:N1};
        // a string with no placeholder gives a plain {0}.
        Assert.Equal("{0:N1}", CommonMethodStatic.GetLastFormat("a {1} b {2:N1}"));
        Assert.Equal("{0}", CommonMethodStatic.GetLastFormat("none"));
        // The emoji, a surrogate pair, is removed and the letters around it are kept.
        Assert.Equal("ab", CommonMethodStatic.TrimEmoji("a\U0001F600b"));

        Assert.Equal(0.8f, ConvDataMgr.Find(2).para1);
        Assert.Equal(2.48f, ConvDataMgr.Find(3).para2);
        // Index 0 and one past GetCount both give null instead of throwing.
        Assert.Null(ConvDataMgr.Find(0));
        Assert.Null(ConvDataMgr.Find(ConvDataMgr.GetCount() + 1));
    }

    [Fact]
    public void NamesAreMadeAndChecked()
    {
        LoadAll();
        // InitConfig builds the name parts from the tables LoadAll has just filled.
        NameConfig.Instance.InitConfig();
        for (var i = 0; i < 20; i++)
        {
            var name = NameConfig.Instance.GetRandomName();
            // Each random name is one of three surnames followed by one of four given names.
            Assert.Matches("^(欧阳|李|王)(亚飞|南|萱|和华)$", name);
        }

        var names = NameConfig.Instance;
        // These names are rejected: an empty name, fifteen Latin letters, eight Chinese
        // characters, a name holding a taboo word, and one with an underscore.
        Assert.False(names.CheckName(""));
        Assert.False(names.CheckName("abcdefghijklmno"));
        Assert.False(names.CheckName("八个中文字符太长"));
        Assert.False(names.CheckName("myfuckname"));
        Assert.False(names.CheckName("ab_c"));
        Assert.True(names.CheckName("Hero99"));
        // Seven Chinese characters still pass the length check.
        Assert.True(names.CheckLength("七个中文字符好"));
        // Validate removes the hyphen, the space and the emoji.
        Assert.Equal("abc", names.Validate("a-b c\U0001F600"));
        // The Latin x and the first two Chinese characters are dropped, leaving seven characters.
        Assert.Equal("三四五六字符好", names.Validate("x一二三四五六字符好"));
    }

    [Fact]
    public void TabooWordsAreFoundAndMasked()
    {
        LoadAll();
        var taboo = TabooManager.Instance;
        // The banned word still matches with hyphens between its letters.
        Assert.True(taboo.CheckIsTaboo("xxf-u-c-k"));
        Assert.False(taboo.CheckIsTaboo(""));
        // A full-width GM counts as the banned letters in a user name.
        Assert.True(taboo.Check_user_name_isTaboo("I am ＧＭ"));
        Assert.True(taboo.Check_user_name_isTaboo("客服001"));
        Assert.False(taboo.Check_user_name_isTaboo("hero"));
        // Banned letters spread apart are no match: "Gem" holds g and m of "gm".
        Assert.False(taboo.Check_user_name_isTaboo("Gem"));
        // PassString masks only whole matches, so the g and m in "gem" are left alone.
        Assert.Equal("a gem", taboo.PassString("a gem"));
        // Each match becomes as many asterisks as it has characters.
        Assert.Equal("**** and ****", taboo.PassString("fuck and shit"));
        Assert.Equal("a **** b", taboo.PassString("a fuck b"));
        // The match reaches across the inner space, so five asterisks cover "shi t", and
        // everything from the line break on is dropped.
        Assert.Equal("a ***** b", taboo.PassString("a shi t b\nsecond line"));
        Assert.Equal("I am **", taboo.PassString("I am gm"));
    }
}
