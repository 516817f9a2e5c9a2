/*
 * Stores Fluke summary results as new rows in the test result table and checks that the Version
 * table reads 2.2. It upgrades a database file by renaming it to .old, creating a fresh database
 * at the original path and merging every old result into it. For older copper records it then
 * scales the DC resistance columns by ten. It also reformats fiber and MPO set-reference dates
 * depending on test type, device and software version. The methods share the connectionString,
 * filepath, ver, dberror and _lock_db fields; upgradeDB13to14 decides the rescaling from ver as
 * last assigned, for example by checkDatabaseVersionCompatibility.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;
using System.IO;
using eXport.Localization;
using eXport.Structure;

namespace eXport.APIs.DatabaseModule
{
	public partial class Database_1_0
	{
		/// <summary>
		/// Column constants are reduced to the text before their first space to get the column name
		/// that GetOrdinal expects. The generated AUTOTEST_ID is also written to LICENSE and
		/// returned through flw_index, so the caller gets the key under which the compressed plot
		/// stream was stored.
		/// </summary>
		public ErrorCodeDB insertFlukeSummaryResult(SummaryStructure.SummaryResult summary_result, byte[] flw_stream, out string flw_index)
		{
			try
			{
				SqlCeConnection cn = new SqlCeConnection(this.connectionString);
				cn.Open();
				var cmd = cn.CreateCommand();
				cmd.CommandText = TEST_RESULT_TABLE;
				cmd.CommandType = CommandType.TableDirect;
				var rs = cmd.ExecuteResultSet(ResultSetOptions.Updatable);
				var r = rs.CreateRecord();
				// The key is DateTime.Now.ToBinary() as text, so two inserts within the same clock
				// tick would produce the same key.
				var flw_basename = DateTime.Now.ToBinary().ToString();
				flw_index = flw_basename;
				r.SetValue(r.GetOrdinal(AUTOTEST_ID.Split(' ')[0]), flw_basename);
				r.SetValue(r.GetOrdinal(TEST_TYPE.Split(' ')[0]), CommonStructure.TestType.FLUKE.ToString());
				r.SetValue(r.GetOrdinal(CABLE_LABEL.Split(' ')[0]), summary_result.cable_label);
				r.SetValue(r.GetOrdinal(OVERALL_RESULT.Split(' ')[0]), summary_result.result_type.ToString());
				r.SetValue(r.GetOrdinal(SITE.Split(' ')[0]), "Unspecified-Site");
				r.SetValue(r.GetOrdinal(SITE_ADDRESS.Split(' ')[0]), "");
				r.SetValue(r.GetOrdinal(SITE_CONTACT.Split(' ')[0]), "");
				r.SetValue(r.GetOrdinal(SITE_NOTES.Split(' ')[0]), "");
				// DateTime.Parse uses the current culture; a FormatException is not a
				// SqlCeException, so it is not handled here and reaches the caller.
				r.SetValue(r.GetOrdinal(TIME_STAMP.Split(' ')[0]), DateTime.Parse(summary_result.datetime));
				r.SetValue(r.GetOrdinal(OPERATOR.Split(' ')[0]), "");
				r.SetValue(r.GetOrdinal(LIMIT.Split(' ')[0]), summary_result.limit);
				r.SetValue(r.GetOrdinal(LICENSE.Split(' ')[0]), flw_basename);
				r.SetValue(r.GetOrdinal(DEVICE_TYPE.Split(' ')[0]), "LinkWare");
				r.SetValue(r.GetOrdinal(BUILDING.Split(' ')[0]), "Unspecified-Building");
				r.SetValue(r.GetOrdinal(FLOOR.Split(' ')[0]), "Unspecified-Floor");
				r.SetValue(r.GetOrdinal(ROOM.Split(' ')[0]), "Unspecified-Room");
				r.SetValue(r.GetOrdinal(RACK.Split(' ')[0]), "Unspecified-Rack");
				r.SetValue(r.GetOrdinal(PATCH_PANEL.Split(' ')[0]), "Unspecified-Panel");
				// Values are stored as tenths in a short: a worst NEXT rounded to 3.5 is stored as
				// 35, so only magnitudes up to 3276.7 fit.
				r.SetValue(r.GetOrdinal(NEXT_MARGIN.Split(' ')[0]), (short)(DataConversion.roundOneDecimal(summary_result.worst_next) * 10));
				r.SetValue(r.GetOrdinal(RL_MARGIN.Split(' ')[0]), (short)(DataConversion.roundOneDecimal(summary_result.worst_rl) * 10));
				r.SetValue(r.GetOrdinal(OVERALL_LENGTH.Split(' ')[0]), (short)(DataConversion.roundOneDecimal(summary_result.length) * 10));
				// The raw plot stream is compressed before storing; readers must decompress it
				// with the matching routine.
				r.SetValue(r.GetOrdinal(PLOTS_STREAM.Split(' ')[0]), DataCompression.compressByteStream(flw_stream));
				rs.Insert(r);
				cn.Close();
				cn.Dispose();
				cmd.Dispose();
				return ErrorCodeDB.SUCCESSFUL;
			}
			catch (SqlCeException e)
			{
				// The out parameter has to be assigned on every path, and an empty index tells the
				// caller that nothing was stored.
				flw_index = string.Empty;
				Console.WriteLine(e.Message);
				return ErrorCodeDB.SQL_ERROR;
			}
		}

		/// <summary>
		/// Insert a Fluke summary result into the database
		/// </summary>
		/// <returns>SUCCESSFUL for success; SQL_ERROR for failure</returns>
		public ErrorCodeDB insertFlukeSummaryResult(eXport.Structure.SummaryStructure.SummaryResult summary_result, string flw_index)
		{
			// Unlike the overload above, this one takes the LICENSE value from the caller, stores
			// no plot stream, and additionally fills W1_WORST_MARGIN from worst_loss in tenths.
			// The AUTOTEST_ID is still generated from the clock.
			try
			{
				SqlCeConnection cn = new SqlCeConnection(this.connectionString);
				cn.Open();
				var cmd = cn.CreateCommand();
				cmd.CommandText = TEST_RESULT_TABLE;
				cmd.CommandType = CommandType.TableDirect;
				var rs = cmd.ExecuteResultSet(ResultSetOptions.Updatable);
				var r = rs.CreateRecord();
				r.SetValue(r.GetOrdinal(AUTOTEST_ID.Split(' ')[0]), DateTime.Now.ToBinary().ToString());
				r.SetValue(r.GetOrdinal(TEST_TYPE.Split(' ')[0]), CommonStructure.TestType.FLUKE.ToString());
				r.SetValue(r.GetOrdinal(CABLE_LABEL.Split(' ')[0]), summary_result.cable_label);
				r.SetValue(r.GetOrdinal(OVERALL_RESULT.Split(' ')[0]), summary_result.result_type.ToString());
				r.SetValue(r.GetOrdinal(SITE.Split(' ')[0]), "Unspecified-Site");
				r.SetValue(r.GetOrdinal(SITE_ADDRESS.Split(' ')[0]), "");
				r.SetValue(r.GetOrdinal(SITE_CONTACT.Split(' ')[0]), "");
				r.SetValue(r.GetOrdinal(SITE_NOTES.Split(' ')[0]), "");
				r.SetValue(r.GetOrdinal(TIME_STAMP.Split(' ')[0]), DateTime.Parse(summary_result.datetime));
				r.SetValue(r.GetOrdinal(OPERATOR.Split(' ')[0]), "");
				r.SetValue(r.GetOrdinal(LIMIT.Split(' ')[0]), summary_result.limit);
				r.SetValue(r.GetOrdinal(LICENSE.Split(' ')[0]), flw_index);
				r.SetValue(r.GetOrdinal(DEVICE_TYPE.Split(' ')[0]), "LinkWare");
				r.SetValue(r.GetOrdinal(BUILDING.Split(' ')[0]), "Unspecified-Building");
				r.SetValue(r.GetOrdinal(FLOOR.Split(' ')[0]), "Unspecified-Floor");
				r.SetValue(r.GetOrdinal(ROOM.Split(' ')[0]), "Unspecified-Room");
				r.SetValue(r.GetOrdinal(RACK.Split(' ')[0]), "Unspecified-Rack");
				r.SetValue(r.GetOrdinal(PATCH_PANEL.Split(' ')[0]), "Unspecified-Panel");
				r.SetValue(r.GetOrdinal(NEXT_MARGIN.Split(' ')[0]), (short)(DataConversion.roundOneDecimal(summary_result.worst_next) * 10));
				r.SetValue(r.GetOrdinal(RL_MARGIN.Split(' ')[0]), (short)(DataConversion.roundOneDecimal(summary_result.worst_rl) * 10));
				r.SetValue(r.GetOrdinal(W1_WORST_MARGIN.Split(' ')[0]), (short)(DataConversion.roundOneDecimal(summary_result.worst_loss) * 10));
				r.SetValue(r.GetOrdinal(OVERALL_LENGTH.Split(' ')[0]), (short)(DataConversion.roundOneDecimal(summary_result.length) * 10));
				rs.Insert(r);

				// Only this overload clears IsSave, and only after the row has been inserted.
				this.IsSave = false;

				cn.Close();
				cn.Dispose();
				cmd.Dispose();
				return ErrorCodeDB.SUCCESSFUL;
			}
			catch (SqlCeException e)
			{
				Console.WriteLine(e.Message);
				return ErrorCodeDB.SQL_ERROR;
			}
		}

		/// <summary>
		/// Check the database version compatibility
		/// </summary>
		/// <returns>the database version and whether it is compatible</returns>
		public Version checkDatabaseVersionCompatibility()
		{
			// Each call assigns a fresh Version, so an early return never carries over values from
			// a previous check.
			ver = new Version();
			lock (this._lock_db)
			{
				var cn = new SqlCeConnection(this.connectionString);
				SqlCeCommand cmd = null;
				try
				{
					cn.Open();
					cmd = cn.CreateCommand();
				}
				catch (Exception e)
				{
					// The exception text is stored in dberror. Any text other than
					// GlobalStrings.TextUnspecifiedError returns at once with Compatible false;
					// only an exact match falls through with errordb set to 1.
					this.dberror = e.ToString();
					if (this.dberror != GlobalStrings.TextUnspecifiedError)
					{
						ver.Compatible = false;
						return ver;
					}
					errordb = 1;

				}
				// This tests the dberror field as it stands. After a successful open it still
				// holds whatever an earlier call left there, and the read below runs only if that
				// value differs from TextUnspecifiedError.
				if (dberror != GlobalStrings.TextUnspecifiedError)
				{
					cmd.CommandText = string.Format("SELECT * FROM Version");
					var rd = cmd.ExecuteReader();
					// If the Version table has several rows the last one wins; with no rows, Major
					// and Minor keep the values new Version() gave them.
					while (rd.Read())
					{
						ver.Major = rd.GetByte(rd.GetOrdinal(MAJOR.Split(' ')[0]));
						ver.Minor = rd.GetByte(rd.GetOrdinal(MINOR.Split(' ')[0]));
					}
					// Exactly 2.2 counts as compatible; 2.1 or 2.3 both yield false.
					if (ver.Major == 2 && ver.Minor == 2)
					{
						ver.Compatible = true;
					}
					else
					{
						ver.Compatible = false;
					}
					cn.Close();
					cn.Dispose();
					rd.Dispose();
					cmd.Dispose();
				}
				return ver;
			}
		}

		/// <summary>
		/// Upgrade an existing database from version 1.3 to 1.4
		/// </summary>
		/// <param name="filepath">the database file name</param>
		public ErrorCodeDB upgradeDB13to14(string filepath)
		{
			// For example "proj.sdf" becomes "proj.old". The connection string is pointed at that
			// name so that getAllResults below reads from the renamed original.
			this.filepath = filepath.Replace(Path.GetExtension(filepath), string.Format(".old"));
			this.connectionString = string.Format("Data Source='{0}';Max Database Size={1}; Max Buffer Size = 4096; Temp File Max Size = 512; flush interval = 1; AutoShrink Threshold = 100; Persist Security Info=False;", this.filepath, ((short)4091).ToString());
			// Any leftover .old file is deleted first because File.Move fails when the target
			// already exists.
			if (File.Exists(this.filepath)) File.Delete(this.filepath);
			File.Move(filepath, this.filepath);
			// A new empty database is created at the original path, and every result read from the
			// old file is merged into it.
			Database_1_0.createProjectDatabase(filepath, false);
			var new_db = new Database_1_0(filepath);
			new_db.mergeTableResults(getAllResults());

			// This uses the parameter, not the field, so unless the path itself contains ".old" it
			// simply restores the original path. The connection string then targets the new
			// database for the rescaling below.
			this.filepath = filepath.Replace(".old", Path.GetExtension(filepath));
			this.connectionString = string.Format("Data Source='{0}';Max Database Size={1}; Max Buffer Size = 4096; Temp File Max Size = 512; flush interval = 1; AutoShrink Threshold = 100; Persist Security Info=False;", this.filepath, ((short)4091).ToString());
			try
			{
				// Rescaling happens only when ver is 2.x with a minor number below 10.
				if (ver.Major == 2 && ver.Minor < 10)
				{
					lock (this._lock_db)
					{
						int decimal_pos = 0;
						int decimal_count = 0;
						SqlCeConnection cn = new SqlCeConnection(this.connectionString);
						cn.Open();
						var cmd = cn.CreateCommand();
						// Only copper rows whose Recertified is Y, N, empty or NULL are read.
						// Updated rows get a UG prefix (Y becomes UGY), so they no longer match
						// this filter.
						cmd.CommandText = "SELECT [LOCAL_SOFTWARE_VER], [DC_Res_Pair_12], [DC_Res_Pair_36], [DC_Res_Pair_45], [DC_Res_Pair_78], [DC_Res_Delta], [RESISTANCE_VALUE_OVERALL], [Recertified], [Autotest_ID] FROM [TestResult] WHERE TEST_TYPE= 'COPPER' AND ([Recertified]= 'Y' OR [Recertified]= 'N' OR [Recertified]= '' OR [Recertified] IS NULL)";
						SqlCeDataReader rd = cmd.ExecuteReader();

						while (rd.Read())
						{
							string LOCAL_SOFTWARE_VER;
							if (Convert.IsDBNull(rd.GetValue(rd.GetOrdinal(Database_1_0.LOCAL_SOFTWARE_VER.Split(' ')[0]))) == true)
							{
								LOCAL_SOFTWARE_VER = string.Empty;
							}
							else
							{
								// A _BURN_IN suffix is dropped, so "8.0_BURN_IN" is compared as
								// "8.0".
								LOCAL_SOFTWARE_VER = rd.GetString(rd.GetOrdinal(Database_1_0.LOCAL_SOFTWARE_VER.Split(' ')[0])).Replace("_BURN_IN", "");
							}

							string LOCAL_SOFTWARE_VER_temp = LOCAL_SOFTWARE_VER;

							if (LOCAL_SOFTWARE_VER_temp.ToString().Trim().Length > 0)
							{

								// Example: "8.0.3" has two dots and is cut to its first three
								// characters, "8.0". That dot sits at position 1 and is kept, so
								// 8.0 is compared below.
								decimal_count = LOCAL_SOFTWARE_VER_temp.Split('.').Length - 1;
								if (decimal_count > 1)
								{
									LOCAL_SOFTWARE_VER_temp = LOCAL_SOFTWARE_VER_temp.Substring(0, 3);
								}
								decimal_count = LOCAL_SOFTWARE_VER_temp.Split('.').Length - 1;
								if (decimal_count > 0)
								{
									decimal_pos = LOCAL_SOFTWARE_VER_temp.IndexOf('.');
									// A dot anywhere but the second character keeps only the
									// characters before it, so "10.5" becomes "10" and compares as
									// 10.
									if (decimal_pos != 1)
									{
										LOCAL_SOFTWARE_VER_temp = LOCAL_SOFTWARE_VER_temp.Substring(0, decimal_pos);
									}
								}
								// Text that is still not numeric throws here; the outer catch then
								// returns SQL_ERROR after the file swap has already happened.
								if (Convert.ToDouble(LOCAL_SOFTWARE_VER_temp, CultureInfo.InvariantCulture) < 8.1)
								{

									// A separate command is created for each update so the
									// reader's command stays in use for reading.
									cmd = cn.CreateCommand();
									// Multiplies the five DC resistance columns of this one row by
									// ten and prefixes UG to its Recertified value.
									cmd.CommandText = "UPDATE [TestResult] SET [DC_Res_Pair_12]= [DC_Res_Pair_12]*10, [DC_Res_Pair_36]= [DC_Res_Pair_36]*10, [DC_Res_Pair_45]= [DC_Res_Pair_45]*10, [DC_Res_Pair_78]= [DC_Res_Pair_78]*10, [DC_Res_Delta]= [DC_Res_Delta]*10, [Recertified]='UG'+[Recertified] WHERE [Autotest_ID]=@autotest_id";
									cmd.Parameters.AddWithValue("@autotest_id", rd.GetString(rd.GetOrdinal(AUTOTEST_ID.Split(' ')[0])));
									cmd.ExecuteNonQuery();
								}
							}
						}
						cn.Close();
						cn.Dispose();
						cmd.Dispose();
					}
				}
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
				return ErrorCodeDB.SQL_ERROR;
			}

			return ErrorCodeDB.SUCCESSFUL;
		}

		/// <summary>
		/// Convert LOCAL_SOFTWARE_VER (string) to double
		/// </summary>
		/// <returns>double value</returns>
		public static double get_LOCAL_SOFTWARE_VER(string pLOCAL_SOFTWARE_VER)
		{
			// Applies the same truncation as the upgrade loop but never throws: empty, non-numeric
			// or null input returns 0. For example "8.21.3" is cut to "8.2" and returns 8.2.
			try
			{
				string LOCAL_SOFTWARE_VER = pLOCAL_SOFTWARE_VER;
				int decimal_pos = 0;
				int decimal_count = 0;

				// isNumber is given the string without its dots, so versions with more than one
				// dot such as "8.2.1" reach the truncation below.
				if (LOCAL_SOFTWARE_VER.ToString().Trim().Length > 0 && isNumber(LOCAL_SOFTWARE_VER.ToString().Replace(".", "")))
				{
					decimal_count = LOCAL_SOFTWARE_VER.Split('.').Length - 1;
					if (decimal_count > 1)
					{
						LOCAL_SOFTWARE_VER = LOCAL_SOFTWARE_VER.Substring(0, 3);
					}
					decimal_count = LOCAL_SOFTWARE_VER.Split('.').Length - 1;
					if (decimal_count > 0)
					{
						decimal_pos = LOCAL_SOFTWARE_VER.IndexOf('.');
						if (decimal_pos != 1)
						{
							LOCAL_SOFTWARE_VER = LOCAL_SOFTWARE_VER.Substring(0, decimal_pos);
						}
					}
					return Convert.ToDouble(LOCAL_SOFTWARE_VER, CultureInfo.InvariantCulture);

				}
				else
				{
					return 0;
				}
			}
			catch
			{
				return 0;
			}
		}

		/// <summary>
		/// Reformats a set-reference date into the ts_dd_MM_yyyy and ts_hh_mm_ss_tt pattern using
		/// cultureInfo. If the text does not parse, the original text is returned unchanged. For
		/// example, a fiber record below version 8.2 from a device other than OLTS85 passes neither
		/// fiber block and ends with an empty string.
		/// </summary>
		private string print_SET_REF_DATE(CommonStructure.TestType pTestType, string pDEVICE_TYPE, string pLOCAL_SOFTWARE_VER, string pSET_REF_DATE)
		{
			try
			{
				DateTime dt;
				string[] format;
				if (pTestType == CommonStructure.TestType.FIBER_SM || pTestType == CommonStructure.TestType.FIBER_MM)
				{
					// Because get_LOCAL_SOFTWARE_VER returns 0 for unreadable versions, such
					// records skip the month-first parsing.
					if (get_LOCAL_SOFTWARE_VER(pLOCAL_SOFTWARE_VER) >= 8.2)
					{
						if (pDEVICE_TYPE != "OLTS85")
						{
							try
							{
								// Readings from this device branch are parsed month-first, whereas
								// the OLTS85 branch below parses them day-first.
								format = new string[] { ts_M_d_yyyy + " " + ts_h_mm_ss_tt, ts_M_d_yyyy + " " + ts_hh_mm_ss_tt, ts_MM_dd_yyyy+ " " + ts_h_mm_ss_tt};
								if (DateTime.TryParseExact(pSET_REF_DATE, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
								{
									return dt.ToString(ts_dd_MM_yyyy + " " + ts_hh_mm_ss_tt, cultureInfo);
								}
							}
							catch
							{

							}

							return pSET_REF_DATE;
						}

					}
				}


				if (pTestType == CommonStructure.TestType.FIBER_SM || pTestType == CommonStructure.TestType.FIBER_MM)
				{
					if (pSET_REF_DATE.Trim().Length > 0 && pDEVICE_TYPE == "OLTS85")
					{
						try
						{
							format = new string[] { ts_d_M_yyyy + " " + ts_h_mm_ss_tt, ts_dd_MM_yyyy + " " + ts_h_mm_ss_tt };
							if (DateTime.TryParseExact(pSET_REF_DATE, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
							{
								return dt.ToString(ts_dd_MM_yyyy + " " + ts_hh_mm_ss_tt, cultureInfo);
							}
						}
						catch
						{
						}

						return pSET_REF_DATE;
					}

				}

				if (pTestType == CommonStructure.TestType.MPO)
				{
					if (get_LOCAL_SOFTWARE_VER(pLOCAL_SOFTWARE_VER) >= 8.2)
					{
						if (pDEVICE_TYPE != "OLTS85")
						{
							try
							{
								format = new string[] { ts_M_d_yyyy + " " + ts_h_mm_ss_tt, ts_MM_dd_yyyy + " " + ts_h_mm_ss_tt };
								if (DateTime.TryParseExact(pSET_REF_DATE, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
								{
									return dt.ToString(ts_dd_MM_yyyy + " " + ts_hh_mm_ss_tt, cultureInfo);
								}
							}
							catch
							{
							}

							return pSET_REF_DATE;
						}

					}
				}

				// MPOLP dates are parsed day-first for any device and version, provided the text
				// is not blank.
				if (pTestType == CommonStructure.TestType.MPOLP)
				{
					if (pSET_REF_DATE.Trim().Length > 0)
					{
						try
						{
							format = new string[] { ts_d_M_yyyy + " " + ts_h_mm_ss_tt, ts_dd_MM_yyyy + " " + ts_h_mm_ss_tt, ts_dd_MM_yyyy + " " + ts_hh_mm_ss_tt };
							if (DateTime.TryParseExact(pSET_REF_DATE, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
							{
								return dt.ToString(ts_dd_MM_yyyy + " " + ts_hh_mm_ss_tt, cultureInfo);
							}
						}
						catch
						{
						}
						return pSET_REF_DATE;
					}

				}
				// Copper, other test types, and fiber or MPO records that fit none of the cases
				// above all get an empty string.
				return string.Empty;
			}
			catch
			{
				return string.Empty;
			}

		}


		/// <summary>
		/// Returns true exactly when Decimal.Parse succeeds, because a successful parse always
		/// yields a Decimal. Parsing uses the current culture and its default number style, so a
		/// leading sign or group separators also pass; null input returns false.
		/// </summary>
		private static bool isNumber(string p_Value)
		{
			try
			{
				var typeOfResult = Decimal.Parse(p_Value.ToString()).GetType();
				if (typeOfResult.Equals(typeof(Decimal)))
					return true;
				else
					return false;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
