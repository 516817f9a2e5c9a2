/*
 * Reads a binary OTDR trace file into an OTDRData structure and offers helpers that interpret the
 * parsed values. parseSORFile first reads the Map block's directory of block ids, revisions and
 * sizes. It then reads each block body by its id, using the stored sizes to bound or skip blocks
 * it does not decode. The configuration special block is parsed as text alarm limits, which may be
 * replaced from a Base64-encoded limits table chosen by the fiber type derived from the
 * wavelength. The distance helpers, getEVTARAPassFail and the label lookups work on the result
 * afterwards.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;

using static eXport.Structure.CommonStructure;
using static eXport.Structure.OTDRStructure;

namespace eXport.APIs.PostProcessingModule
{
	/// <summary>
	/// Defines the functions that help in post processing of OTDR functionalities
	/// </summary>
	public class OTDRPostProcessing
	{
		/// <summary>
		/// Block ids are matched with Contains against the zero-terminated ids read from the file,
		/// checked in the order written. An id holding one of these as a substring takes the first
		/// matching branch.
		/// </summary>
		private const string ID_MAP = "Map";
		private const string ID_GENERAL_PARAMETERS = "GenParams";
		private const string ID_SUPPLIER_PARAMETERS = "SupParams";
		private const string ID_FIXED_PARAMETERS = "FxdParams";
		private const string ID_KEY_EVENTS = "KeyEvents";
		private const string ID_LINK_PARAMETERS = "LnkParams";
		private const string ID_DATA_POINTS = "DataPts";
		private const string ID_CHECKSUM = "Cksum";
		private const string ID_ACTERNA_CONFIG = "ActernaConfig";
		/// <summary>
		/// Speed of light rounded to 3×10^8, taken as metres per second. It is the numerator of
		/// both distance helpers.
		/// </summary>
		public const int LIGHT_VELOCITY = 300000000;

		/// <summary>
		/// Reads the file front to back with one BinaryReader and returns the filled OTDRData; the
		/// file is closed when the using block ends. If the first zero-terminated string lacks
		/// "Map", nothing more is read and the structure is returned as constructed. Reads are
		/// strictly sequential, so every branch must consume exactly its block's bytes, or all
		/// later fields are misread.
		/// </summary>
		public static OTDRData parseSORFile(string filename)
		{
			OTDRData otdr_test_result = new OTDRData();
            // Replaced by the table lookup only when the configuration block names a standard
            // other than "USE".
            ActernaConfig actconfig = new ActernaConfig();
			using (BinaryReader bin_reader = new BinaryReader(File.OpenRead(filename)))
			{
				if (readString(bin_reader).Contains(ID_MAP))
				{
					// The Map header is a uint16 revision, an int32 size, then an int16 block
					// count.
					otdr_test_result.map_block.MapInfo.revision = bin_reader.ReadUInt16();
					otdr_test_result.map_block.MapInfo.size = bin_reader.ReadInt32();

					otdr_test_result.map_block.num_blocks = bin_reader.ReadInt16();
					// Both loops run num_blocks - 1 times, so a count of 1 or less reads no
					// directory entries and no bodies. Each entry is a zero-terminated id, a
					// uint16 revision and an int32 size.
					for (int i = 0; i < otdr_test_result.map_block.num_blocks - 1; i++)
					{
						string map_id = readString(bin_reader);
						if (map_id.Contains(ID_GENERAL_PARAMETERS))
						{
							otdr_test_result.map_block.GenParams.id = map_id;
							otdr_test_result.map_block.GenParams.revision = bin_reader.ReadUInt16();
							otdr_test_result.map_block.GenParams.size = bin_reader.ReadInt32();
						}
						else if (map_id.Contains(ID_SUPPLIER_PARAMETERS))
						{
							otdr_test_result.map_block.SupParams.id = map_id;
							otdr_test_result.map_block.SupParams.revision = bin_reader.ReadUInt16();
							otdr_test_result.map_block.SupParams.size = bin_reader.ReadInt32();
						}
						else if (map_id.Contains(ID_FIXED_PARAMETERS))
						{
							otdr_test_result.map_block.FxdParams.id = map_id;
							otdr_test_result.map_block.FxdParams.revision = bin_reader.ReadUInt16();
							otdr_test_result.map_block.FxdParams.size = bin_reader.ReadInt32();
						}
						else if (map_id.Contains(ID_KEY_EVENTS))
						{
							otdr_test_result.map_block.KeyEvents.id = map_id;
							otdr_test_result.map_block.KeyEvents.revision = bin_reader.ReadUInt16();
							otdr_test_result.map_block.KeyEvents.size = bin_reader.ReadInt32();
						}
						else if (map_id.Contains(ID_LINK_PARAMETERS))
						{
							otdr_test_result.map_block.LnkParams.id = map_id;
							otdr_test_result.map_block.LnkParams.revision = bin_reader.ReadUInt16();
							otdr_test_result.map_block.LnkParams.size = bin_reader.ReadInt32();
						}
						else if (map_id.Contains(ID_DATA_POINTS))
						{
							otdr_test_result.map_block.DataPts.id = map_id;
							otdr_test_result.map_block.DataPts.revision = bin_reader.ReadUInt16();
							otdr_test_result.map_block.DataPts.size = bin_reader.ReadInt32();
						}
						else if (map_id.Contains(ID_CHECKSUM))
						{
							otdr_test_result.map_block.Cksum.id = map_id;
							otdr_test_result.map_block.Cksum.revision = bin_reader.ReadUInt16();
							otdr_test_result.map_block.Cksum.size = bin_reader.ReadInt32();
						}
						else
						{
							// Entries with any other id are kept in order in special_blocks, which
							// is created on first use. Their sizes later let the body loop read or
							// skip those blocks.
							if (otdr_test_result.map_block.special_blocks == null)
							{
								otdr_test_result.map_block.special_blocks = new List<BlockInfo>();
							}
							BlockInfo temp_special_block = new BlockInfo();
							temp_special_block.id = map_id;
							temp_special_block.revision = bin_reader.ReadUInt16();
							temp_special_block.size = bin_reader.ReadInt32();
							otdr_test_result.map_block.special_blocks.Add(temp_special_block);
						}
					}

					// Bodies are read in file order, each starting with its own zero-terminated
					// id. Each body is dispatched by that id, so the order need not match the
					// directory.
					for (int i = 0; i < otdr_test_result.map_block.num_blocks - 1; i++)
					{
						string block_id = readString(bin_reader);
						if (block_id.Contains(ID_GENERAL_PARAMETERS))
						{
							// Fixed-width fields such as this two-byte code use the counted
							// readString overload, which expects no terminator. Free-text fields
							// are zero-terminated.
							otdr_test_result.gen_params_block.language_code = readString(bin_reader, 2);
							otdr_test_result.gen_params_block.cable_id = readString(bin_reader);
							otdr_test_result.gen_params_block.fiber_id = readString(bin_reader);
							// The stored fiber type is read only to advance the stream. fiber_type
							// is instead derived from the nominal wavelength below: for example,
							// 1550 gives 652 and 1625 gives 0.
							bin_reader.ReadInt16();															// fiber type
							otdr_test_result.gen_params_block.nominal_wavelength = bin_reader.ReadInt16();
							otdr_test_result.gen_params_block.fiber_type = getFiberTypeW(otdr_test_result.gen_params_block.nominal_wavelength);
							otdr_test_result.gen_params_block.originating_location = readString(bin_reader);
							otdr_test_result.gen_params_block.terminating_location = readString(bin_reader);
							otdr_test_result.gen_params_block.cable_code = readString(bin_reader);
							otdr_test_result.gen_params_block.current_data_flag = readString(bin_reader, 2);
							otdr_test_result.gen_params_block.user_offset = bin_reader.ReadInt32();
							otdr_test_result.gen_params_block.user_offset_distance = bin_reader.ReadInt32();
							otdr_test_result.gen_params_block.operator_name = readString(bin_reader);
							otdr_test_result.gen_params_block.comment = readString(bin_reader);	
						}
						else if (block_id.Contains(ID_SUPPLIER_PARAMETERS))
						{
							otdr_test_result.sup_params_block.supplier_name = readString(bin_reader);
							otdr_test_result.sup_params_block.OTDR_mainframe_id = readString(bin_reader);
							otdr_test_result.sup_params_block.OTDR_mainframe_sn = readString(bin_reader);
							otdr_test_result.sup_params_block.optical_module_id = readString(bin_reader);
							otdr_test_result.sup_params_block.optical_module_sn = readString(bin_reader);
							otdr_test_result.sup_params_block.software_revision = readString(bin_reader);
							otdr_test_result.sup_params_block.other = readString(bin_reader);
						}
						else if (block_id.Contains(ID_FIXED_PARAMETERS))
						{
							otdr_test_result.fxd_params_block.date_time_stamp = bin_reader.ReadUInt32();
							otdr_test_result.fxd_params_block.distance_unit = readString(bin_reader, 2);

							// A unit of "mt" is stored as "km"; any other two-byte value is kept
							// as read.
							if (otdr_test_result.fxd_params_block.distance_unit == "mt")
							{
								otdr_test_result.fxd_params_block.distance_unit = "km";
							}

							otdr_test_result.fxd_params_block.actual_wavelength = bin_reader.ReadInt16();
							otdr_test_result.fxd_params_block.acquisition_offset = bin_reader.ReadInt32();
							otdr_test_result.fxd_params_block.acquisition_offset_distance = bin_reader.ReadInt32();

							// The three arrays each hold total_no_of_pulse_width_used entries and
							// are read one after another, not interleaved. All pulse widths
							// (int16) come first, then all spacings (int32), then all point counts
							// (int32). With a count of 2 that is 4 + 8 + 8 = 20 bytes, and a count
							// of zero or less reads none. Each list is created only when null and
							// is otherwise appended to.
							otdr_test_result.fxd_params_block.total_no_of_pulse_width_used = bin_reader.ReadInt16();
							if (otdr_test_result.fxd_params_block.pulse_widths_used == null)
							{
								otdr_test_result.fxd_params_block.pulse_widths_used = new List<short>();
							}
							for (int j = 0; j < otdr_test_result.fxd_params_block.total_no_of_pulse_width_used; j++)
							{
								otdr_test_result.fxd_params_block.pulse_widths_used.Add(bin_reader.ReadInt16());
							}

							if (otdr_test_result.fxd_params_block.data_spacing == null)
							{
								otdr_test_result.fxd_params_block.data_spacing = new List<int>();
							}
							for (int j = 0; j < otdr_test_result.fxd_params_block.total_no_of_pulse_width_used; j++)
							{
								otdr_test_result.fxd_params_block.data_spacing.Add(bin_reader.ReadInt32());
							}

							if (otdr_test_result.fxd_params_block.no_data_points_per_pulse_width == null)
							{
								otdr_test_result.fxd_params_block.no_data_points_per_pulse_width = new List<int>();
							}
							for (int j = 0; j < otdr_test_result.fxd_params_block.total_no_of_pulse_width_used; j++)
							{
								otdr_test_result.fxd_params_block.no_data_points_per_pulse_width.Add(bin_reader.ReadInt32());
							}

							otdr_test_result.fxd_params_block.group_index = bin_reader.ReadInt32();
							otdr_test_result.fxd_params_block.backscatter_coefficient = bin_reader.ReadInt16();
							otdr_test_result.fxd_params_block.no_of_avg = bin_reader.ReadInt32();
							otdr_test_result.fxd_params_block.avg_time = bin_reader.ReadUInt16();
							otdr_test_result.fxd_params_block.acquisition_range = bin_reader.ReadInt32();
							otdr_test_result.fxd_params_block.acquisition_range_distance = bin_reader.ReadInt32();
							otdr_test_result.fxd_params_block.front_panel_offset = bin_reader.ReadInt32();
							otdr_test_result.fxd_params_block.noise_floor_level = bin_reader.ReadUInt16();
							otdr_test_result.fxd_params_block.noise_floor_scale_factor = bin_reader.ReadInt16();
							otdr_test_result.fxd_params_block.power_offset_first_point = bin_reader.ReadUInt16();
							otdr_test_result.fxd_params_block.loss_threshold = bin_reader.ReadUInt16();
							otdr_test_result.fxd_params_block.reflectance_threshold = bin_reader.ReadUInt16();
							otdr_test_result.fxd_params_block.end_of_fiber_threshold = bin_reader.ReadUInt16();
							otdr_test_result.fxd_params_block.trace_type = readString(bin_reader, 2);
							otdr_test_result.fxd_params_block.window_coor_1 = bin_reader.ReadInt32();
							otdr_test_result.fxd_params_block.window_coor_2 = bin_reader.ReadInt32();
							otdr_test_result.fxd_params_block.window_coor_3 = bin_reader.ReadInt32();
							otdr_test_result.fxd_params_block.window_coor_4 = bin_reader.ReadInt32();
						}
						else if (block_id.Contains(ID_KEY_EVENTS))
						{
							// Each event has fixed numeric fields, a six-byte code, a two-byte
							// technique code and a zero-terminated comment. After the events come
							// e2e_loss, two e2e marker positions, optical_RL as uint16, and two
							// optical_RL marker positions.
							otdr_test_result.key_events_block.no_of_key_events = bin_reader.ReadInt16();
							if (otdr_test_result.key_events_block.data_per_event == null)
							{
								otdr_test_result.key_events_block.data_per_event = new List<Event>();
							}
							for (int j = 0; j < otdr_test_result.key_events_block.no_of_key_events; j++)
							{
								Event temp_event = new Event();
								temp_event.event_no = bin_reader.ReadInt16();
                                temp_event.event_propagation_time = bin_reader.ReadInt32();
                                temp_event.attn_coefficient_fiber = bin_reader.ReadInt16();
                                temp_event.event_loss = (bin_reader.ReadInt16());
								temp_event.event_reflectance = bin_reader.ReadInt32();
								temp_event.event_code = readString(bin_reader, 6);
								temp_event.loss_meas_technique = readString(bin_reader, 2);
								temp_event.marker_loc_1 = bin_reader.ReadInt32();
								temp_event.marker_loc_2 = bin_reader.ReadInt32();
								temp_event.marker_loc_3 = bin_reader.ReadInt32();
								temp_event.marker_loc_4 = bin_reader.ReadInt32();
								temp_event.marker_loc_5 = bin_reader.ReadInt32();
								temp_event.comment = readString(bin_reader);

								otdr_test_result.key_events_block.data_per_event.Add(temp_event);
							}
							otdr_test_result.key_events_block.e2e_loss = bin_reader.ReadInt32();
							otdr_test_result.key_events_block.e2e_marker_pos_first = bin_reader.ReadInt32();
							otdr_test_result.key_events_block.e2e_marker_pos_last = bin_reader.ReadInt32();
                            otdr_test_result.key_events_block.optical_RL = bin_reader.ReadUInt16();
							otdr_test_result.key_events_block.optical_RL_marker_loc_first = bin_reader.ReadInt32();
							otdr_test_result.key_events_block.optical_RL_marker_loc_last = bin_reader.ReadInt32();
						}
						else if (block_id.Contains(ID_LINK_PARAMETERS))
						{
							// Each landmark ends with a zero-terminated comment, so records vary
							// in length and must be read fully and in order.
							otdr_test_result.link_params_block.no_of_landmarks = bin_reader.ReadInt16();
							if (otdr_test_result.link_params_block.landmark_data == null)
							{
								otdr_test_result.link_params_block.landmark_data = new List<Landmark>();
							}
							for (int j = 0; j < otdr_test_result.link_params_block.no_of_landmarks; j++)
							{
								Landmark temp_landmark = new Landmark();
								temp_landmark.landmark_no = bin_reader.ReadInt16();
								temp_landmark.landmark_code = readString(bin_reader, 2);
								temp_landmark.landmark_loc = bin_reader.ReadInt32();
								temp_landmark.related_event_no = bin_reader.ReadInt16();
								temp_landmark.gps_longitude = bin_reader.ReadInt32();
								temp_landmark.gps_latitude = bin_reader.ReadInt32();
								temp_landmark.fiber_correction_factor = bin_reader.ReadInt16();
								temp_landmark.sheath_marker_enter_landmark = bin_reader.ReadInt32();
								temp_landmark.sheath_marker_leaving_landmark = bin_reader.ReadInt32();
								temp_landmark.sheath_marker_unit = readString(bin_reader, 2);
								temp_landmark.mode_field_diameter = bin_reader.ReadInt16();
								temp_landmark.comment = readString(bin_reader);

								otdr_test_result.link_params_block.landmark_data.Add(temp_landmark);
							}
						}
						else if (block_id.Contains(ID_DATA_POINTS))
						{
							// Reading is driven by each group's own total_data_points rather than
							// by no_of_data_points. After each group's int16 scale factor come
							// that many uint16 values. Example: two groups of 5000 points take 2 ×
							// (4 + 2 + 10000) = 20012 bytes.
							otdr_test_result.data_pts_block.no_of_data_points = bin_reader.ReadInt32();
							otdr_test_result.data_pts_block.total_no_of_scale_factors_used = bin_reader.ReadInt16();
							if (otdr_test_result.data_pts_block.data_per_scale == null)
							{
								otdr_test_result.data_pts_block.data_per_scale = new List<DataPointsPerScaleFactor>();
							}
							for (int j = 0; j < otdr_test_result.data_pts_block.total_no_of_scale_factors_used; j++)
							{
								DataPointsPerScaleFactor temp_data_pts = new DataPointsPerScaleFactor();
								temp_data_pts.total_data_points = bin_reader.ReadInt32();
								temp_data_pts.scale_factor = bin_reader.ReadInt16();
								if (temp_data_pts.data_points == null)
								{
									temp_data_pts.data_points = new List<ushort>();
								}
								for (int k = 0; k < temp_data_pts.total_data_points; k++)
								{
									temp_data_pts.data_points.Add(bin_reader.ReadUInt16());
								}
								otdr_test_result.data_pts_block.data_per_scale.Add(temp_data_pts);
							}
						}
						else if (block_id.Contains(ID_CHECKSUM))
						{
							otdr_test_result.checksum_block.crc_16bit = bin_reader.ReadUInt16();
						}
						else
						{
							// Any other body id is looked up in special_blocks by Contains. The
							// first matching entry supplies the size used to read or skip the rest
							// of the body.
							if (block_id.Contains(ID_ACTERNA_CONFIG))
                            {
                                foreach (BlockInfo bl in otdr_test_result.map_block.special_blocks)
                                {
                                    if (bl.id.Contains(block_id))
                                    {
                                        // The remaining length is the directory size minus the
                                        // id's ASCII bytes and its zero terminator, both already
                                        // consumed by readString. Example: size 100 with a
                                        // 13-character id leaves 100 - 13 - 1 = 86 bytes.
                                        // readBlockBytes clips this to what is left in the file,
                                        // and the bytes are then read as text lines.
                                        using (StreamReader sread = new StreamReader(new MemoryStream(readBlockBytes(bin_reader, bl.size - Encoding.ASCII.GetByteCount(bl.id) - 1))))
                                        {
                                            while (sread.EndOfStream == false)
                                            {
                                                string line = sread.ReadLine();
                                                // Lines are matched by substring, and the value is
                                                // whatever follows the prefix length, trimmed, so
                                                // each prefix is expected at the start of its line.
                                                // A later line with the same prefix overwrites an
                                                // earlier one. The numeric fields use short.Parse,
                                                // which throws on non-integer text and so ends the
                                                // whole parse.
                                                if (line.Contains("OTDS:ALAR:ACTI"))
                                                {
                                                    otdr_test_result.acterna_config_block.active = line.Remove(0, "OTDS:ALAR:ACTI".Length).Trim();
                                                }
                                                else if (line.Contains("OTDS:ALAR:STAN"))
                                                {
                                                    otdr_test_result.acterna_config_block.standard = line.Remove(0, "OTDS:ALAR:STAN".Length).Trim();
                                                }
                                                else if (line.Contains("OTDS:ALAR:SPLIC") & line.Contains("OTDS:ALAR:SPLIT") == false)
                                                {
                                                    otdr_test_result.acterna_config_block.splice_loss_limit = short.Parse(line.Remove(0, "OTDS:ALAR:SPLIC".Length).Trim());
                                                }
                                                else if (line.Contains("OTDS:ALAR:SPLIT"))
                                                {
                                                    otdr_test_result.acterna_config_block.splitter_loss_limit = short.Parse(line.Remove(0, "OTDS:ALAR:SPLIT".Length).Trim());
                                                }
                                                else if (line.Contains("OTDS:ALAR:CONN"))
                                                {
                                                    otdr_test_result.acterna_config_block.connector_loss_limit = short.Parse(line.Remove(0, "OTDS:ALAR:CONN".Length).Trim());
                                                }
                                                else if (line.Contains("OTDS:ALAR:REFL"))
                                                {
                                                    otdr_test_result.acterna_config_block.reflectance_loss_limit = short.Parse(line.Remove(0, "OTDS:ALAR:REFL".Length).Trim());
                                                }
                                                else if (line.Contains("OTDS:ALAR:ORLM"))
                                                {
                                                    otdr_test_result.acterna_config_block.orl_alarm = short.Parse(line.Remove(0, "OTDS:ALAR:ORLM".Length).Trim());
                                                }
                                            }
                                            // Unless the standard is "USE", the reflectance,
                                            // splice and connector limits are replaced from the
                                            // table, and limitname takes the table's display name.
                                            // The splitter and orl_alarm values read above are
                                            // kept either way. With "USE", the file's own limits
                                            // stay and limitname is "User".
                                            if(otdr_test_result.acterna_config_block.standard != "USE")
                                            {
                                                actconfig = GetLimitsfromCSV(otdr_test_result.acterna_config_block.standard , otdr_test_result.gen_params_block.fiber_type);
                                                otdr_test_result.acterna_config_block.reflectance_loss_limit   = actconfig.reflectance_loss_limit;
                                                otdr_test_result.acterna_config_block.splice_loss_limit        = actconfig.splice_loss_limit;
                                                otdr_test_result.acterna_config_block.connector_loss_limit     = actconfig.connector_loss_limit;
                                                otdr_test_result.autotest_common_info.limitname                = actconfig.standard;
                                            }
                                            else
                                            {
                                                otdr_test_result.autotest_common_info.limitname = "User";
                                            }
                                        }
                                        // Only the first matching directory entry is used, so the
                                        // body is read exactly once.
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // Unrecognised blocks are skipped by reading and discarding their
                                // remaining bytes, computed the same way as above.
                                foreach (BlockInfo bl in otdr_test_result.map_block.special_blocks)
                                {
                                    if (bl.id.Contains(block_id))
                                    {
                                        readBlockBytes(bin_reader, bl.size - Encoding.ASCII.GetByteCount(bl.id) - 1);
                                        break;
                                    }
                                }
                            }
						}
					}
				}
			}
            return otdr_test_result;
		}

        /// <summary>
        /// Maps a fiber type code to a limits table beside the executable: 652–657 give SM.dat and
        /// 651 gives MM.dat. Any other code, such as the 0 that getFiberTypeW returns, gives an
        /// empty string. A StreamReader given an empty path throws ArgumentException.
        /// </summary>
        public static string getFilepath(short fiber_type)
        {
            switch(fiber_type)
            {
                case 657:
                case 656:
                case 655:
                case 654:
                case 653:
                case 652:
                    return Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "OTDRLimits//SM.dat"); 
                case 651:
                    return Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "OTDRLimits//MM.dat");
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Encodes the text as Base64
        /// </summary>
        public static string Base64Encode(string plainText)
        {
            // Takes the UTF-8 bytes of the text and converts them to standard Base64; Base64Decode
            // reverses this.
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }
        /// <summary>
        /// Decodes the Base64 text
        /// </summary>
        public static string Base64Decode(string base64EncodedData)
        {
            // FromBase64String throws FormatException on input that is not valid Base64, such as a
            // limits file saved as plain text.
            var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
            return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
        }
        /// <summary>
        /// Returns reflecance, connector, and splice loss limits from CSV file.
        /// </summary>
        /// <param name="standard"></param>
        /// <param name="fiber_type"></param>
        /// <returns></returns>
        public static ActernaConfig GetLimitsfromCSV(string standard,short fiber_type)   
        {
            ActernaConfig actlimits = new ActernaConfig();
            short index = 0;
            // Reads the whole file, decodes it from Base64 to UTF-8 text and splits it into '\n'
            // lines of '|'-separated fields. Column 0 is the lookup key and column 1 the display
            // name. Columns 2 and 3 are the splice and connector limits as decimals, and column 4
            // is the reflectance limit as an integer.
            using (StreamReader reader = new StreamReader(getFilepath(fiber_type)))
                {
                    List<string[]> limitdata = new List<string[]>();
                    List<string> standardnames = new List<string>();
                    string strData = string.Empty;
                    strData = reader.ReadToEnd();
                    strData = Base64Decode(strData);
                    string[] limitfields;
                    string[] strLines = strData.Split('\n');
                    foreach (string line in strLines)
                    {
                        limitfields = line.Split('|');
                        limitdata.Add(limitfields);
                        // Every line adds one row, including an empty one after a trailing
                        // newline, so row indexes stay aligned with standardnames. Trim on each
                        // field also drops a '\r' left by CRLF line ends.
                        standardnames.Add(limitfields[0].Trim());
                    
                    }
                    // An unknown standard falls back to the row keyed "DEF". If that row is also
                    // missing, the index stays -1 and the row lookup below throws.
                    index = (short)standardnames.IndexOf(standard);
                    if (index == -1)
                    {
                        index = (short)standardnames.IndexOf("DEF");
                    }
                    actlimits.standard = limitdata[index][1].Trim();
                    // Splice and connector limits are parsed in the invariant culture, scaled by
                    // 100 and truncated to short, so "0.30" and "0.305" both become 30.
                    // getEVTARAPassFail multiplies by 0.01 to undo this scaling.
                    actlimits.splice_loss_limit = (short)((decimal.Parse(limitdata[index][2].Trim(),System.Globalization.CultureInfo.InvariantCulture))*100);
                    actlimits.connector_loss_limit = (short)((decimal.Parse(limitdata[index][3].Trim(), System.Globalization.CultureInfo.InvariantCulture)) * 100);
                    actlimits.reflectance_loss_limit = short.Parse(limitdata[index][4].Trim(),System.Globalization.CultureInfo.InvariantCulture);

                }
            return actlimits;
        }
		/// <summary>
		/// Gets the event distance from Time
		/// </summary>
		/// <param name="psec">pico secs</param>
		/// <returns></returns>
		public static double getDistFromTime(int psec, int rf_index)
		{
				// psec is counted in units of 100 ps; multiplying by 100 and 10^-12 gives seconds.
				// Distance is light speed × time divided by rf_index / 100000. Example: psec 10000
				// gives 1e-6 s, or 300 m, and rf_index 146800 (1.468) brings that to about 204.36
				// m.
				double r_time = psec * 100.0 * Math.Pow(10, -12);			// Convert psec to second
                return OTDRPostProcessing.LIGHT_VELOCITY * r_time / ((double)rf_index / 100000);
		}

        /// <summary>
        /// Gets the event distance from starting point
        /// </summary>
        /// <param name="data_spacing"></param>
        /// <param name="cur_point"></param>
        /// <returns></returns>
		public static double getDistFromPoint(int cur_point, int data_spacing, int rf_index)
		{
			// Time per point is data_spacing × 100 × 10^-12 / 10000 seconds. It is scaled by light
			// speed and cur_point, then divided by rf_index / 100000. Example: data_spacing 50000
			// gives 5e-10 s, or 0.15 m per point, so point 1000 is 150 m, or about 102.18 m with
			// rf_index 146800.
			double r_time = data_spacing * 100 * Math.Pow(10, -12) / 10000;			// Convert psec to second
			return OTDRPostProcessing.LIGHT_VELOCITY * r_time * cur_point / ((double)rf_index / 100000);
		}

        /// <summary>
        /// Gets the final EVTARA Pass/Fail status by comparing with the PASS threshold 
        /// </summary>
        /// <param name="otdr_test_result"></param>
        /// <returns></returns>
        public static ResultType getEVTARAPassFail(OTDRData otdr_test_result)
        {
            // Limits are checked only when the configuration block's active value is exactly
            // "FAIL"; otherwise the result is PASS without looking at events. The first event that
            // breaks a limit ends the scan with FAIL.
            if (otdr_test_result.acterna_config_block.active != null && otdr_test_result.acterna_config_block.active.Equals("FAIL"))
            {
                double total_loss = 0;
                
                foreach (Event ev in otdr_test_result.key_events_block.data_per_event)
                {
                    total_loss = total_loss + ((double)ev.event_loss * 0.001);

                    double distance_threshold = OTDRPostProcessing.getDistFromTime(ev.event_propagation_time, otdr_test_result.fxd_params_block.group_index);

                    // Event reflectance and loss are scaled by 0.001 before comparison. Connector
                    // and splice limits are scaled by 0.01, while reflectance and splitter limits
                    // are used as stored. A zero value or zero limit skips its check, and the
                    // reflectance check skips an event whose event_no equals the event count.
                    // Example: event_loss 450 gives 0.45, above a connector limit of 30 read as
                    // 0.30, so the result is FAIL.
                    if (ev.event_reflectance != 0 && otdr_test_result.acterna_config_block.reflectance_loss_limit != 0 && ((double)ev.event_reflectance * 0.001) > (double)otdr_test_result.acterna_config_block.reflectance_loss_limit && ev.event_no != otdr_test_result.key_events_block.data_per_event.Count)
                    {
                        return ResultType.FAIL;
                    }
                    else if (ev.event_loss != 0 && otdr_test_result.acterna_config_block.connector_loss_limit != 0 && (double)ev.event_loss * 0.001 > (double)otdr_test_result.acterna_config_block.connector_loss_limit * 0.01)
                    {
                        return ResultType.FAIL;
                    }
                    else if (ev.event_loss != 0 && otdr_test_result.acterna_config_block.splice_loss_limit != 0 && (double)ev.event_loss * 0.001 > (double)otdr_test_result.acterna_config_block.splice_loss_limit * 0.01)
                    {
                        return ResultType.FAIL;
                        
                    }
                    else if (ev.event_loss != 0 && otdr_test_result.acterna_config_block.splitter_loss_limit != 0 && (double)ev.event_loss * 0.001 > (double)otdr_test_result.acterna_config_block.splitter_loss_limit)
                    {
                        return ResultType.FAIL;
                    }
                }
            }
            return ResultType.PASS;
        }

        /// <summary>
        /// Maps a two-letter technique code to a label; any other code gives an empty string.
        /// </summary>
        public static string getLossMeasTech(string LMT)
        {
            switch (LMT)
            {
                case "2P":
                    return "Two point method";
                case "LS":
                    return "Lease squares method";
                case "OT":
                    return "Other";

                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Derives a fiber type code from a wavelength: 850 and 1300 give 651, 1310 and 1550 give
        /// 652, anything else gives 0. parseSORFile stores the result as fiber_type, and
        /// getFilepath uses it to choose the limits table.
        /// </summary>
        public static short getFiberTypeW(short fiberwavelength)
        {
            switch (fiberwavelength)
            {
                case 850:
                case 1300:
                    return 651;

                case 1310:
                case 1550:
                    return 652;

                default:
                    return (short)0;
            }
        }
        /// <summary>
        /// Describes fiber type codes 651–657 and returns an empty string for any other code,
        /// including the 0 from getFiberTypeW.
        /// </summary>
        public static string getFiberType(short fiber_type)
		{
			switch (fiber_type)
			{
				case 652: return "Conventional Single Mode Fiber";
				case 653: return "Dispersion Shifted Single Mode Fiber";
				case 654: return "Cut-off Shifted Single Mode Fiber";
				case 655: return "Non-zero Dispersion Shifted Single Mode Fiber";
				case 656: return "Non-zero Dispersion Shifted Single Mode Fiber for Wideband Transport";
				case 657: return "Bending Loss Optimized Single Mode Fiber";
				case 651: return "Multi Mode Fiber";
				default: return string.Empty;
			}
		}
        /// <summary>
        /// Reads the readstring
        /// </summary>
        /// <param name="bin_reader"></param>
        /// <returns></returns>
        private static string readString(BinaryReader bin_reader)
        {
            // Appends characters until PeekChar returns 0 or a negative value at end of stream,
            // then reads one more character to consume the terminator. Characters are decoded with
            // the reader's encoding, UTF-8 unless another was given, while the counted overload
            // decodes ASCII. If the stream ends before a terminator, the final ReadChar throws
            // EndOfStreamException.
            StringBuilder temp_string = new StringBuilder();
            while (bin_reader.PeekChar() > 0)
            {
                temp_string.Append(bin_reader.ReadChar());
            }
            bin_reader.ReadChar();
            return temp_string.ToString();
        }
        /// <summary>
        /// Reads the string with length
        /// </summary>
        /// <param name="bin_reader"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        private static string readString(BinaryReader bin_reader, int count)
        {
            // Reads exactly count bytes, or fewer at end of stream, with no terminator expected.
            // Bytes above 127 decode as '?'.
            return Encoding.ASCII.GetString(bin_reader.ReadBytes(count));
        }
        /// <summary>
        /// Reads up to count bytes, never more than remain in the stream
        /// </summary>
        private static byte[] readBlockBytes(BinaryReader bin_reader, int count)
        {
            // Clips the request to the bytes left after the current position, so an oversized
            // directory size reads only what remains. For example, 86 requested with 40 left
            // returns 40 bytes.
            Stream stream = bin_reader.BaseStream;
            long remaining = Math.Max(0L, stream.Length - stream.Position);
            if (count > remaining)
            {
                count = (int)remaining;
            }
            return bin_reader.ReadBytes(count);
        }
	}
}
