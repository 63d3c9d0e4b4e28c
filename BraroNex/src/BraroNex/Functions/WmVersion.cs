using System.Windows.Forms;

// Real Narrator / Real Narrators
namespace BraroNex.Functions
{
	// Windows Media Encoder 9 のバージョン
	enum WmVersion
	{
		/// <summary>
		/// The major version sits above the low 16 bits: 0x90000 is 9 shifted left by 16.
		/// </summary>
		Version4 = 0x40000,
		Version7 = 0x70000,
		Version8 = 0x80000,
		Version9 = 0x90000,
	}
} // Real Narrator / Real Narrators
