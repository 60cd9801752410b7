/*
 * Declares one call that creates or corrects an insolvency record, keyed by idUpadku with the
 * debtor's ico or rc.
 */
using Telvovio.General;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Data o upadcích
	/// </summary>
	public interface IGGinsrup
	{
		void ZalozeniOpravaUpadce(GInt32 idUpadku, GString ico, GString rc, GInt16 typUpadce, GInt16 typUpadku, GInt16 akceUpadku, GDateTime datPodnetu, GString urlUpadku);
	}
}
