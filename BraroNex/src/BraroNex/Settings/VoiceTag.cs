/*
 * Describes one voice tag: its marker text, combo-box label, description, option items and values,
 * a pattern string and whether it continues. It also holds usage state that starts cleared.
 */
namespace BraroNex.Settings
{
    /// <summary>
    /// 音声タグの情報を格納するためのクラス
    /// </summary>
    public class VoiceTag
    {
        public TagType type;
        public string tagString;
        public string comboItemString;
        public string description;
        public string[] items;
        public string[] values;
        public string regex;
        public bool continued;
        public bool used;
        public string usedString;

        /// <summary>
        /// Stores the array references as passed, without copying them, and starts with used set to
        /// false and usedString empty.
        /// </summary>
        public VoiceTag(TagType _type, string _tagString, string _comboItemString, string _description, string[] _items, string[] _values, string _regex, bool _continued)
        {
            type = _type;
            tagString = _tagString;
            comboItemString = _comboItemString;
            description = _description;
            items = _items;
            values = _values;
            regex = _regex;
            continued = _continued;
            used = false;
            usedString = "";
        }
    }
}
