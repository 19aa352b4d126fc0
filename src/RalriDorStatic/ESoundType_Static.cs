namespace RalriDorStatic
{
    /// <summary>
    /// 音效类型，名字即resources/@sound下的文件名
    /// </summary>
    public enum ESoundType_Static
    {
        Grind_Grind,        // 研磨循环
        Grind_Sharp,        // 开刃
        Grind_Repair,       // 修复
        Grind_BuildInHandle,// 装上刀柄
    }
}
