/*
 * Gives callers a typed set of operations on personal documents: listing them by filter, adding,
 * editing and saving a whole table. The constructor obtains the logic object from the user process
 * once, and every method passes its arguments straight to that object and returns its result.
 */
using Telvovio.Esu.Interface;
using Telvovio.Esu.Interface.GOsobniDokladyDataSet;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Iszr.Client;
using Telvovio.SzrRob.Client;

namespace Telvovio.Esu.Client
{
	public class GOsobniDoklady : GAppLogicClient
	{
		IGOsobniDoklady m_oAppLogic;

		public GOsobniDoklady(GUserProcess userProcess) : base(userProcess)
		{
			// The explicit cast throws InvalidCastException if the created object does not
			// implement IGOsobniDoklady.
			m_oAppLogic = (IGOsobniDoklady)UserProcess.CreateObject(typeof(IGOsobniDoklady));
		}

		/// <summary>
		/// Najde v seznamu dokladů všechny doklady vyhovující zadané filtraci
		/// </summary>
		/// <param name="filters">filtrační podmínky</param>
		/// <returns>DataTabble typu seznam se seznamem nalezených dokladů</returns>
		public SeznamDataTable SeznamDokladu(params GFilter<FilterOsobniDoklady>[] filters)
		{
			return m_oAppLogic.SeznamDokladu(filters);
		}


		public void NovyDoklad(SeznamRow osobniDokladRow)
		{ 
			m_oAppLogic.NovyDoklad(osobniDokladRow);
		}

		public void UpravDoklad(SeznamRow osobniDokladRow)
		{ 
			m_oAppLogic.UpravDoklad(osobniDokladRow);
		}

		/// <summary>
		/// Takes the whole table in one call rather than saving rows one at a time.
		/// </summary>
		public void UlozDoklady(SeznamDataTable dokladyTable)
		{ 
			m_oAppLogic.UlozDoklady(dokladyTable);
		}
	}

}
