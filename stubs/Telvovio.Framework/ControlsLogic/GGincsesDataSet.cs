// Stand-in for Telvovio.ControlsLogic.Interface.GGincsesDataSet: the code list of ISZR verification levels (GINCSES).
using System.Data;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.ControlsLogic.Interface
{
	public class GGincsesDataSet : DataSet
	{
		public class SeznamDataTable : GDataTable<SeznamRow> { }

		public class SeznamRow : GDataRow
		{
			public SeznamRow(DataRowBuilder b) : base(b) { }

			public GInt16 stupen_ver { get { return Get<GInt16>(); } set { Set(value); } }
			public GString stav_ver_txt { get { return Get<GString>(); } set { Set(value); } }
		}
	}
}
