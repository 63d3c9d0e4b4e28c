#region SubClasses
// Real Narrators Pro / Real Narrators
namespace BraroNex.VoiceClasses
{
	// 区切り文字用の構造体
	internal struct DelimiterStruct
	{
		/// <summary>
		/// The default value leaves type at 0 and token null.
		/// </summary>
		public int type;
		public string token;
	} // end of structure

} // Real Narrator / Real Narrators
#endregion
