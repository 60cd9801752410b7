using Telvovio.General;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Místní katalog datových schránek
	/// </summary>
	public interface IGGinvids
	{
		void Uloz(GString ico, GString idDs, GInt32 adresniMisto, GString nazev);
	}
}
