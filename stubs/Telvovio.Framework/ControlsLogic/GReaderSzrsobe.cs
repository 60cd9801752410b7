// Stand-in for Telvovio.ControlsLogic.Client.GReaderSzrsobe and its Interface types (FilterSzrsobe, GSzrsobeDataSet, IGSzrsobe): the reader of the RÚIAN municipality code list (through the application server).
using System.Data;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.ControlsLogic.Interface;

namespace Telvovio.ControlsLogic.Interface
{
	public enum FilterSzrsobe
	{
		/// <summary>název obce</summary>
		Cis
	}

	/// <summary>Číselník obcí</summary>
	public class GSzrsobeDataSet : DataSet
	{
		public class SeznamDataTable : GDataTable<SeznamRow> { }

		public class SeznamRow : GDataRow
		{
			public SeznamRow(DataRowBuilder builder) : base(builder) { }

			public GInt32 obec_kod { get { return Get<GInt32>(); } set { Set(value); } }
			public GString nazev { get { return Get<GString>(); } set { Set(value); } }
		}
	}

	public interface IGSzrsobe
	{
		GSzrsobeDataSet.SeznamDataTable ReadData(GFilter<FilterSzrsobe>[] filters);
	}
}

namespace Telvovio.ControlsLogic.Client
{
	public class GReaderSzrsobe
	{
		private readonly IGSzrsobe m_oAppLogic;

		public GReaderSzrsobe(GUserProcess userProcess)
		{
			m_oAppLogic = (IGSzrsobe)userProcess.CreateObject(typeof(IGSzrsobe));
		}

		public GSzrsobeDataSet.SeznamDataTable ReadData(GFilter<FilterSzrsobe>[] filters)
		{
			return m_oAppLogic.ReadData(filters);
		}
	}
}
