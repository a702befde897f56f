using System.Collections.Generic;

/// <summary>
/// Joins two strings once and hands back the same joined string afterwards, so names built every
/// frame make no garbage.
/// </summary>
public static class StringHashBuff
{
    static Dictionary<string, Dictionary<string, string>> s_buff = new Dictionary<string, Dictionary<string, string>>();

    public static string GetVal(string first, string second)
    {
        Dictionary<string, string> seconds;
        if (!s_buff.TryGetValue(first, out seconds))
        {
            seconds = new Dictionary<string, string>();
            s_buff[first] = seconds;
        }
        string val;
        if (!seconds.TryGetValue(second, out val))
        {
            val = first + second;
            seconds[second] = val;
        }
        return val;
    }
}
