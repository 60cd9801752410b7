// Stand-in for Telvovio.ControlsLogic.Interface.GGinspscDataSet: the postcode code list (GINSPSC): state, postcode, post office.
using System.Data;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.ControlsLogic.Interface
{
	public class GGinspscDataSet : DataSet
	{
		public class SeznamDataTable : GDataTable<SeznamRow> { }

		public class SeznamRow : GDataRow
		{
			public SeznamRow(DataRowBuilder b) : base(b) { }

			public GInt16 stat { get { return Get<GInt16>(); } set { Set(value); } }
			public GString psc { get { return Get<GString>(); } set { Set(value); } }
			public GString posta { get { return Get<GString>(); } set { Set(value); } }
		}
	}
}
