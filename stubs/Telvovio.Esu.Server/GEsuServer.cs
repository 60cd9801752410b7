// Stand-in for the ESU application server: implements the IG* application-logic interfaces over an in-memory store.
// The caller hands it to GUserProcess; CreateObject(typeof(IGxxx)) returns it. Each area adds its part of this partial class.
using System;
using System.Linq;
using System.Reflection;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Server
{
	public partial class GEsuServer : IServiceProvider
	{
		public GEsuServer()
		{
			Configuration = new GConfiguration();
		}

		/// <summary>Parametry databáze (gin_esu_*, gin_iszr_*, …), jak je nastaví správce</summary>
		public GConfiguration Configuration { get; private set; }

		/// <summary>Proces uživatele, který server právě volá</summary>
		protected GUserProcess UserProcess { get { return GUserProcess.Current; } }

		/// <summary>Rozhraní, která server implementuje, a registry, které drží (veřejné vlastnosti)</summary>
		public object GetService(Type serviceType)
		{
			if (serviceType.IsInstanceOfType(this))
				return this;
			return GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
				.Where(p => serviceType.IsAssignableFrom(p.PropertyType))
				.Select(p => p.GetValue(this)).FirstOrDefault();
		}
	}
}
