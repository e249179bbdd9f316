using System;
using System.Collections.Generic;
using System.IO;
using MIVEFEN.GoogleDriveAccess.Internal;

namespace MIVEFEN.GoogleDriveAccess
{
	/// <summary>
	/// Hands out the balance sheets by name. They ship with the build as Sheets/NAME.tsv next to
	/// the game's assembly; each is read once and then kept.
	/// </summary>
	public class TSVManager : MonoSingleton<TSVManager>
	{
		private Dictionary<string, TSVData> sheets = new Dictionary<string, TSVData>();

		/// <summary>
		/// The sheets ship with the build, so there is nothing to fetch first; LoadTSV reads each on
		/// demand.
		/// </summary>
		public void Load()
		{
		}

		public TSVData LoadTSV(string name)
		{
			TSVData data;
			if (!sheets.TryGetValue(name, out data))
			{
				data = new TSVData(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Sheets", name + ".tsv")));
				sheets[name] = data;
			}
			return data;
		}
	}
}
