/*
 * Holds one setting as four strings that are fixed once the constructor has run. The constructor
 * takes them in the order setting, value, type, category.
 */
namespace Clarity.IProjectMonitor
{
    public class SettingValues
    {
        public string Setting { get; private set; }
        public string Value { get; private set; }
        public string Type { get; private set; }
        public string Category { get; private set; }

        public SettingValues(string s, string v, string t, string c)
        {
            Setting = s;
            Value = v;
            Type = t;
            Category = c;
        }
    }
}
