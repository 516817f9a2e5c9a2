/*
 * Plain data types that hold one OTDR trace block by block, with no methods and no shared state.
 * MapBlock lists each block's identifier, revision and size; the other structs hold each block's
 * contents; OTDRData gathers one of each, plus the common autotest information, the overall result
 * and two alarm-threshold sets. Every List field starts as null in a new struct, so a reader must
 * create each list before adding to it. Counts are kept in separate fields beside their lists, and
 * nothing here keeps the two in step.
 */
using System;
using System.Collections.Generic;

namespace eXport.Structure
{
    /// <summary>
    /// container for an OTDR trace as OTDRPostProcessing.parseSORFile reads it from a .sor file
    /// (map, general, supplier, fixed parameters, key events, link parameters, data points,
    /// checksum blocks)
    /// </summary>
    public class OTDRStructure
    {
        /// <summary>
        /// One map entry, describing one block by its identifier, revision and size; MapBlock keeps
        /// one of these for the map itself and one for each named block.
        /// </summary>
        public struct BlockInfo
        {
            public string id;
            public ushort revision;
            public int size;
        }

        public struct MapBlock
        {
            public BlockInfo MapInfo;
            public short num_blocks;
            public BlockInfo GenParams;
            public BlockInfo SupParams;
            public BlockInfo FxdParams;
            public BlockInfo KeyEvents;
            public BlockInfo LnkParams;
            public BlockInfo DataPts;
            public BlockInfo Cksum;
            /// <summary>
            /// Holds entries for blocks that are not among the named ones. It stays null until a
            /// list is assigned, so code that adds to it or counts it must create it first.
            /// </summary>
            public List<BlockInfo> special_blocks;
        }

        public struct GenParamsBlock
        {
            public string language_code;
            public string cable_id;
            public string fiber_id;
            public short fiber_type;
            public short nominal_wavelength;
            public string originating_location;
            public string terminating_location;
            public string cable_code;
            public string current_data_flag;
            public int user_offset;
            public int user_offset_distance;
            public string operator_name;
            public string comment;
        }

        public struct SupParamsBlock
        {
            public string supplier_name;
            public string OTDR_mainframe_id;
            public string OTDR_mainframe_sn;
            public string optical_module_id;
            public string optical_module_sn;
            public string software_revision;
            public string other;
        }

        public struct FxdParamsBlock
        {
            public uint date_time_stamp;
            public string distance_unit;
            public short actual_wavelength;
            public int acquisition_offset;
            public int acquisition_offset_distance;
            public short total_no_of_pulse_width_used;
            /// <summary>
            /// This list, data_spacing and no_data_points_per_pulse_width are separate lists.
            /// Nothing in the struct ties their lengths to total_no_of_pulse_width_used, so whoever
            /// fills them must keep all four consistent.
            /// </summary>
            public List<short> pulse_widths_used;
            public List<int> data_spacing;
            public List<int> no_data_points_per_pulse_width;
            public int group_index;
            public short backscatter_coefficient;
            public int no_of_avg;
            public ushort avg_time;
            public int acquisition_range;
            public int acquisition_range_distance;
            public int front_panel_offset;
            public ushort noise_floor_level;
            public short noise_floor_scale_factor;
            public ushort power_offset_first_point;
            public ushort loss_threshold;
            public ushort reflectance_threshold;
            public ushort end_of_fiber_threshold;
            public string trace_type;
            public int window_coor_1;
            public int window_coor_2;
            public int window_coor_3;
            public int window_coor_4;
        }

        public struct Event
        {
            public short event_no;
            public int event_propagation_time;
            public short attn_coefficient_fiber;
            public short event_loss;
            public int event_reflectance;
            public string event_code;
            public string loss_meas_technique;
            public int marker_loc_1;
            public int marker_loc_2;
            public int marker_loc_3;
            public int marker_loc_4;
            public int marker_loc_5;
            public string comment;
        }

        public struct KeyEventsBlock
        {
            /// <summary>
            /// This count and the length of data_per_event are set independently. A struct built
            /// with a count of 3 but no list still has data_per_event equal to null.
            /// </summary>
            public short no_of_key_events;
            public List<Event> data_per_event;
            public int e2e_loss;
            public int e2e_marker_pos_first;
            public int e2e_marker_pos_last;
            public ushort optical_RL;
            public int optical_RL_marker_loc_first;
            public int optical_RL_marker_loc_last;
        }

        public struct Landmark
        {
            public short landmark_no;
            public string landmark_code;
            public int landmark_loc;
            public short related_event_no;
            public int gps_longitude;
            public int gps_latitude;
            public short fiber_correction_factor;
            public int sheath_marker_enter_landmark;
            public int sheath_marker_leaving_landmark;
            public string sheath_marker_unit;
            public short mode_field_diameter;
            public string comment;
        }

        public struct LinkParamsBlock
        {
            /// <summary>
            /// As with the key events, this count does not size landmark_data. Code that walks the
            /// list should use the list's own length, or check for null first.
            /// </summary>
            public short no_of_landmarks;
            public List<Landmark> landmark_data;
        }

        public struct DataPointsPerScaleFactor
        {
            /// <summary>
            /// The point count here and data_points.Count are independent fields. Each scale factor
            /// owns its own run of points.
            /// </summary>
            public int total_data_points;
            public short scale_factor;
            public List<ushort> data_points;
        }

        public struct DataPtsBlock
        {
            /// <summary>
            /// This overall count and the per-scale totals in data_per_scale are stored apart.
            /// Nothing here checks that the per-scale totals add up to it.
            /// </summary>
            public int no_of_data_points;
            public short total_no_of_scale_factors_used;
            public List<DataPointsPerScaleFactor> data_per_scale;
        }

        public struct ChecksumBlock
        {
            public ushort crc_16bit;
        }

        /// <summary>
        /// Alarm thresholds of the trace's supplier block ("OTDS:ALAR:..." lines) or of a limit
        /// file; losses in 0.001 dB.
        /// </summary>
        public struct ActernaConfig
        {
            public string active;
            public string standard;
            public string limitname;
            public short connector_loss_limit;
            public short splice_loss_limit;
            public short splitter_loss_limit;
            public short reflectance_loss_limit;
            public short orl_alarm;
        }

        /// <summary>
        /// OTDRData is a struct, so assigning it copies each List reference but not the list
        /// itself. Changing a copy's key_events_block.data_per_event list therefore also changes
        /// the original's.
        /// </summary>
        public struct OTDRData
        {
            public CommonStructure.AutoTestInfoCommon autotest_common_info;
            public CommonStructure.ResultType overallResult;
            public MapBlock map_block;
            public GenParamsBlock gen_params_block;
            public SupParamsBlock sup_params_block;
            public FxdParamsBlock fxd_params_block;
            public KeyEventsBlock key_events_block;
            public LinkParamsBlock link_params_block;
            public DataPtsBlock data_pts_block;
            public ChecksumBlock checksum_block;
            /// <summary>
            /// This field and jalnovan_config_block share the ActernaConfig layout. Thresholds from
            /// either source are held the same way, with losses in 0.001 dB.
            /// </summary>
            public ActernaConfig acterna_config_block;
            public ActernaConfig jalnovan_config_block;
        }
    }
}
