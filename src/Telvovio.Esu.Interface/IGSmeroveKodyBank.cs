using System.Data;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Číselník směrových kódů bank
	/// </summary>
	public interface IGSmeroveKodyBank
	{
		DataTable VratSmeroveKody(bool pobocky);
	}
}
