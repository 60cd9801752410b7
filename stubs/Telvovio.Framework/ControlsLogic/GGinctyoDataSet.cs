// Stand-in for Telvovio.ControlsLogic.Interface.GGinctyoDataSet: the code list of types of organisation (GINCTYO) with the type of subject each belongs to.
using System.Data;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.ControlsLogic.Interface
{
	public class GGinctyoDataSet : DataSet
	{
		public class SeznamDataTable : GDataTable<SeznamRow> { }

		public class SeznamRow : GDataRow
		{
			public SeznamRow(DataRowBuilder b) : base(b) { }

			public GInt16 typ_org { get { return Get<GInt16>(); } set { Set(value); } }
			public GInt16 typ_esu { get { return Get<GInt16>(); } set { Set(value); } }
		}
	}
}
