using System.ComponentModel.Design;
using System.Security.Cryptography;
using System.Windows.Forms;

// Real Narrator / Real Narrators
namespace BraroNex.Settings
{
	// 空読みの種類
	public enum TagType
	{
		/// <summary>
		/// Values are implicit, 0 for Hitachi through 2; inserting a member renumbers those after
		/// it.
		/// </summary>
		Hitachi,
		SAPI,
		Original,
	}
} // Real Narrator / Real Narrators
