/*
 * Reorganises the high (H) and low (L) halves of an inspection probe result, and writes such a
 * result as one row into the SQL Server Compact test result table. validateIPResult runs three
 * steps in a fixed order, and each step reads fields the one before it wrote. validateMetadata
 * reassigns the centers and scales. validateFeaturemaps rebuilds the high feature map from the low
 * one around the reassigned low center. validateImages sizes its sampling circle from the
 * reassigned high scale and center, and uses validateCladding's dark-pixel counts to decide
 * whether the two images are exchanged. rebuildIPResult instead makes both halves match, and
 * insert_OLTS85_IPResult maps the common test info and both halves onto table columns.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;

using eXport.Structure;

using eXport.APIs.PostProcessingModule;

using InspectionProbeTestResult = eXport.Structure.InspectionProbeStructure.InspectionProbeTestResult;
using TestType = eXport.Structure.CommonStructure.TestType;

namespace eXport.APIs
{
    /// <summary>
    /// Class mainly controls the insertion and retrieval from the SQL database.
    /// </summary>
    namespace DatabaseModule
    {

        public partial class Database_1_0
        {
            #region -- Post-processing --
            #region --- validateIPResult---
            /// <summary>
            /// Passes the result as the source to every step. Each step's return value becomes the
            /// target of the next step, so the step order fixes which fields later steps see.
            /// </summary>
            public InspectionProbeTestResult validateIPResult(InspectionProbeTestResult ip_test_result)
            {
                InspectionProbeTestResult ip_return_result = ip_test_result;
                ip_return_result = validateMetadata(ip_return_result, ip_test_result);
                ip_return_result = validateFeaturemaps(ip_return_result, ip_test_result);
                ip_return_result = validateImages(ip_return_result, ip_test_result);
                return ip_return_result;

            }

            /// <summary>
            /// Makes the H and L fields match. A zero NMPerPixelH is taken to mean there is no high
            /// data, so the low fields are copied up. Any other value copies the high fields down.
            /// For example, NMPerPixelH 0 and NMPerPixelL 250 leave both scales at 250, and both
            /// images, feature maps and sizes take the low ones.
            /// </summary>
            public InspectionProbeTestResult rebuildIPResult(InspectionProbeTestResult ip_test_result)
            {
                InspectionProbeTestResult ip_return_result = ip_test_result;

                if (ip_test_result.NMPerPixelH == 0)
                {
                    ip_return_result.centerXH = ip_test_result.centerXL;
                    ip_return_result.centerYH = ip_test_result.centerYL;
                    ip_return_result.featuremaphigh = ip_test_result.featuremaplow;
                    ip_return_result.heightH = ip_test_result.heightL;
                    ip_return_result.widthH = ip_test_result.widthL;
                    ip_return_result.NMPerPixelH = ip_test_result.NMPerPixelL;
                    ip_return_result.sizeFeatureH = ip_test_result.sizeFeatureL;
                    ip_return_result.imageH = ip_test_result.imageL;
                }
                else
                {
                    ip_return_result.centerXL = ip_test_result.centerXH;
                    ip_return_result.centerYL = ip_test_result.centerYH;
                    ip_return_result.featuremaplow = ip_test_result.featuremaphigh;
                    ip_return_result.heightL = ip_return_result.heightH;
                    ip_return_result.widthL = ip_test_result.widthH;
                    ip_return_result.NMPerPixelL = ip_test_result.NMPerPixelH;
                    ip_return_result.sizeFeatureL = ip_test_result.sizeFeatureH;
                    ip_return_result.imageL = ip_test_result.imageH;
                }

                return ip_return_result;

            }

            /// <summary>
            /// Fills each H center coordinate and the H scale from the source's L counterpart, and
            /// each L one from the source's H counterpart. Widths, heights, feature maps and images
            /// are not touched here.
            /// </summary>
            public InspectionProbeTestResult validateMetadata(InspectionProbeTestResult ip_test_result_new, InspectionProbeTestResult ip_test_result)
            {
                ip_test_result_new.centerXH = ip_test_result.centerXL;
                ip_test_result_new.centerXL = ip_test_result.centerXH;
                ip_test_result_new.centerYH = ip_test_result.centerYL;
                ip_test_result_new.centerYL = ip_test_result.centerYH;
                ip_test_result_new.NMPerPixelH = ip_test_result.NMPerPixelL;
                ip_test_result_new.NMPerPixelL = ip_test_result.NMPerPixelH;
                return ip_test_result_new;
            }

            public InspectionProbeTestResult validateFeaturemaps(InspectionProbeTestResult ip_test_result_new, InspectionProbeTestResult ip_test_result)
            {

                // The grid dimensions come from the source's low half. The regenerated high map
                // uses the same width and height as the low one.
                int width = ip_test_result.widthL;
                int height = ip_test_result.heightL;

                UInt16[] featuremapL = new UInt16[width * height];
                UInt16[] featuremapH = new UInt16[width * height];
                int compressed_size = 0;

                // The low map is stored compressed, and sizeFeatureL gives its compressed size for
                // the decompressor.
                featuremapL = IPPostProcessing.decompressFeatureMap(ip_test_result.featuremaplow.data, width, height, ip_test_result.sizeFeatureL);

                // Reads the target's centerXL and centerYL, which validateMetadata has just filled
                // from the source's high center. Running this before validateMetadata would center
                // the window on different coordinates.
                featuremapH = generateFeaturemapH(featuremapL, width, height, ip_test_result_new.centerXL, ip_test_result_new.centerYL);
                featuremapH = IPPostProcessing.compressFeatureMap(featuremapH, width, height, ref compressed_size);

                // compressFeatureMap reports its size in UInt16 elements, but Buffer.BlockCopy and
                // the stored size count bytes. The count is therefore doubled, so 300 compressed
                // elements become a 600-byte array.
                compressed_size *= 2;

                byte[] dataString = new byte[compressed_size];
                System.Buffer.BlockCopy(featuremapH, 0, dataString, 0, compressed_size);

                ip_test_result_new.featuremaphigh.data = dataString;
                // sizeFeatureH is stored in bytes, matching the length of the byte array just
                // assigned.
                ip_test_result_new.sizeFeatureH = compressed_size;

                return ip_test_result_new;

            }

            /// <summary>
            /// Builds a 2x magnified map. It takes a window of about width/2 by height/2 source
            /// cells centered on the given point, and writes each cell as a 2x2 block. Example:
            /// width and height 200 with center (1000, 1000) give startCol and startRow 100. The
            /// window then covers source rows and columns 50 to 149, which fill destination indices
            /// 0 to 199.
            /// </summary>
            public UInt16[] generateFeaturemapH(UInt16[] featuremapL, int width, int height, int centerLX, int centerLY)
            {
                int row, col, srcRow, srcCol;
                UInt16[] featuremapH = new UInt16[width * height];

                // Centers are in tenths of a cell, so dividing by 10 gives the cell index.
                // validateCladding divides its center by 10 the same way.
                int startCol = centerLX / 10;
                int startRow = centerLY / 10;

                // Starting a quarter of the height above the center makes the center land
                // mid-output. The loop ends when the destination fills or the source runs past its
                // last row.
                for (row = 0, srcRow = startRow - height / 4; (row < height) && (srcRow < height); row += 2, srcRow++)
                {
                    // The for increments still run on continue. Output rows that map to source
                    // rows above the map therefore stay zero instead of shifting the content up.
                    if (srcRow < 0)
                        continue;
                    // Columns follow the same rule: source columns left of the map leave
                    // zero-filled output columns.
                    for (col = 0, srcCol = startCol - width / 4; (col < width) && (srcCol < width); col += 2, srcCol++)
                    {
                        if (srcCol < 0)
                            continue;
                        // One source value fills a 2x2 destination block, so every output row and
                        // column pair repeats its neighbour.
                        UInt16 value = featuremapL[srcRow * width + srcCol];
                        featuremapH[row * width + col] = value;
                        featuremapH[row * width + col + 1] = value;
                        featuremapH[(row + 1) * width + col] = value;
                        featuremapH[(row + 1) * width + col + 1] = value;
                    }
                }

                return featuremapH;
            }

            public InspectionProbeTestResult validateImages(InspectionProbeTestResult ip_test_result_new, InspectionProbeTestResult ip_test_result)
            {
                int cladding_high, cladding_low;
                // Turns the cladding diameter into a radius in high-scale pixels. claddingDiam is
                // multiplied by 1000, divided by NMPerPixelH and halved. For example, 125 with
                // NMPerPixelH 500 gives 125000 / 500 / 2 = 125.
                double cladding_radius = ip_test_result_new.claddingDiam * 1000.0 / ip_test_result_new.NMPerPixelH / 2.0;

                // Moves the sampling circle 20 pixels inside that edge, so 125 becomes 105.
                cladding_radius -= 20.0;

                // Both images are sampled with the same high center, width and height, so their
                // two counts can be compared directly.
                cladding_high = validateCladding(ip_test_result.imageH.data, cladding_radius, ip_test_result_new.centerXH, ip_test_result_new.centerYH, ip_test_result_new.widthH, ip_test_result_new.heightH);
                cladding_low = validateCladding(ip_test_result.imageL.data, cladding_radius, ip_test_result_new.centerXH, ip_test_result_new.centerYH, ip_test_result_new.widthH, ip_test_result_new.heightH);

                // A swap happens only when the high image has strictly fewer dark samples. On a
                // tie, the images stay as validateMetadata left them.
                if (cladding_high < cladding_low)
                {
                    ip_test_result_new.imageH = ip_test_result.imageL;
                    ip_test_result_new.imageL = ip_test_result.imageH;
                }

                return ip_test_result_new;
            }

            /// <summary>
            /// Walks a circle of the given radius around the center and counts sample points that
            /// land on pixels darker than white_color. With PI set to 3.14 and a step of PI/1400,
            /// the loop takes roughly 2800 samples. The returned count lies between zero and that
            /// number.
            /// </summary>
            public int validateCladding(byte[] dispBuf, double radius, double centerX, double centerY, int width, int height)
            {
                double x, y, angle;
                double PI = 3.14;
                int pixelX, pixelY, location;
                byte color;
                int count = 0;
                int white_color = 70;

                // The center arrives in tenths of a pixel, as in generateFeaturemapH, and is
                // scaled down to whole pixels here.
                centerX /= 10.0;
                centerY /= 10.0;
                int total = width * height;

                for (angle = 0.0; angle < 2.0 * PI; angle += PI / 1400.0)
                {
                    x = radius * Math.Cos(angle);
                    y = radius * Math.Sin(angle);
                    pixelX = (int)(x + centerX);
                    // Rounds to the nearest pixel for positive coordinates. A position of 10.6
                    // becomes 11, while 10.5 stays at 10 because the test is strict.
                    if (x + centerX - pixelX > 0.5)
                        pixelX++;
                    // Points past the right edge are skipped before the row is computed. Points
                    // past the bottom edge are skipped the same way below.
                    if (pixelX < width)
                    {
                        pixelY = (int)(y + centerY);
                        if (y + centerY - pixelY > 0.5)
                            pixelY++;
                        if (pixelY < height)
                        {
                            location = pixelY * width + pixelX;
                            // Checks the combined offset before the buffer is read.
                            if ((location >= 0) && (location <= total))
                            {
                                color = dispBuf[location];
                                // Bytes below 70 count as dark. Samples at or above 70 add
                                // nothing.
                                if (color < white_color)
                                    count++;
                            }
                        }
                    }
                }

                return count;
            }
            #endregion

            #endregion

            #region -- Insert to DB --


            #region --- insert_IPResult---
            /// <summary>
            /// Opens the table directly, fills one new record from the common test info and both
            /// halves of the result, and inserts it. Returns SUCCESSFUL on completion, or SQL_ERROR
            /// when a SqlCeException is thrown. Other exceptions propagate to the caller, such as a
            /// FormatException from DateTime.Parse when the timestamp text is not a date.
            /// </summary>
            public ErrorCodeDB insert_OLTS85_IPResult(InspectionProbeTestResult ip_test_result)
            {
                SqlCeConnection sqlConnection;
                SqlCeCommand sqlCommand;
                SqlCeResultSet results = null;
                SqlCeUpdatableRecord myRecord;
                string timestamp, autotest_id;
                try
                {
                    sqlConnection = new SqlCeConnection(connectionString);
                    sqlConnection.Open();


                    // open a result set, and add a row
                    sqlCommand = sqlConnection.CreateCommand();
                    sqlCommand.CommandText = TEST_RESULT_TABLE;
                    sqlCommand.CommandType = CommandType.TableDirect;
                    // The result set must be Updatable for CreateRecord and Insert to work on it.
                    results = sqlCommand.ExecuteResultSet(ResultSetOptions.Updatable);
                    myRecord = results.CreateRecord();

                    timestamp = ip_test_result.autotest_info_common.testtimestamp;
                    // The row id joins the timestamp text and the local serial number with no
                    // separator.
                    autotest_id = timestamp + ip_test_result.autotest_info_common.localsn;

                    // Each column constant is split at its first space, and only the first token
                    // is used with GetOrdinal. A constant whose name part differs from the table
                    // column makes GetOrdinal fail.
                    myRecord.SetValue(myRecord.GetOrdinal(AUTOTEST_ID.Split(' ')[0]), autotest_id);
                    myRecord.SetValue(myRecord.GetOrdinal(TEST_TYPE.Split(' ')[0]), TestType.OLTS85_IP.ToString());
                    myRecord.SetValue(myRecord.GetOrdinal(CABLE_LABEL.Split(' ')[0]), ip_test_result.autotest_info_common.cablelabel);
                    myRecord.SetValue(myRecord.GetOrdinal(OVERALL_RESULT.Split(' ')[0]), ip_test_result.overallResult.ToString());

                    //site
                    myRecord.SetValue(myRecord.GetOrdinal(SITE.Split(' ')[0]), ip_test_result.autotest_info_common.sitename);
                    myRecord.SetValue(myRecord.GetOrdinal(SITE_ADDRESS.Split(' ')[0]), ip_test_result.autotest_info_common.siteAddress);
                    myRecord.SetValue(myRecord.GetOrdinal(SITE_CONTACT.Split(' ')[0]), ip_test_result.autotest_info_common.siteContact);
                    myRecord.SetValue(myRecord.GetOrdinal(SITE_NOTES.Split(' ')[0]), ip_test_result.autotest_info_common.siteNotes);
                    //End site

                    myRecord.SetValue(myRecord.GetOrdinal(TIME_STAMP.Split(' ')[0]), DateTime.Parse(ip_test_result.autotest_info_common.testtimestamp));
                    myRecord.SetValue(myRecord.GetOrdinal(OPERATOR.Split(' ')[0]), ip_test_result.autotest_info_common.operator_name);
                    myRecord.SetValue(myRecord.GetOrdinal(LIMIT.Split(' ')[0]), ip_test_result.autotest_info_common.limitname);
                    myRecord.SetValue(myRecord.GetOrdinal(STANDARD.Split(' ')[0]), ip_test_result.autotest_info_common.limitstandard);
                    myRecord.SetValue(myRecord.GetOrdinal(LICENSE.Split(' ')[0]), ip_test_result.autotest_info_common.license);
                    // RECERTIFIED is written as an empty string for every inserted row.
                    myRecord.SetValue(myRecord.GetOrdinal(RECERTIFIED.Split(' ')[0]), "");

                    // DEVICE_TYPE and LOCAL_TESTER_TYPE below both receive the same localtester
                    // value.
                    myRecord.SetValue(myRecord.GetOrdinal(DEVICE_TYPE.Split(' ')[0]), ip_test_result.autotest_info_common.localtester);
                    //tester
                    myRecord.SetValue(myRecord.GetOrdinal(LOCAL_TESTER_TYPE.Split(' ')[0]), ip_test_result.autotest_info_common.localtester);
                    myRecord.SetValue(myRecord.GetOrdinal(LOCAL_TESTER_SN.Split(' ')[0]), ip_test_result.autotest_info_common.localsn);
                    myRecord.SetValue(myRecord.GetOrdinal(LOCAL_TESTER_CALDUE.Split(' ')[0]), ip_test_result.autotest_info_common.localCalibDueDate);
                    myRecord.SetValue(myRecord.GetOrdinal(REMOTE_TESTER_TYPE.Split(' ')[0]), ip_test_result.autotest_info_common.remotetester);
                    myRecord.SetValue(myRecord.GetOrdinal(REMOTE_TESTER_SN.Split(' ')[0]), ip_test_result.autotest_info_common.remotesn);
                    myRecord.SetValue(myRecord.GetOrdinal(REMOTE_TESTER_CALDUE.Split(' ')[0]), ip_test_result.autotest_info_common.remoteCalibDueDate);

                    myRecord.SetValue(myRecord.GetOrdinal(LOCAL_SOFTWARE_VER.Split(' ')[0]), ip_test_result.autotest_info_common.localsoftver);

                    //probe
                    myRecord.SetValue(myRecord.GetOrdinal(LOCAL_PROBE_NAME.Split(' ')[0]), ip_test_result.autotest_info_common.localprobename);
                    myRecord.SetValue(myRecord.GetOrdinal(LOCAL_PROBE_SN.Split(' ')[0]), ip_test_result.autotest_info_common.localprobesn);
                    myRecord.SetValue(myRecord.GetOrdinal(LOCAL_PROBE_COUNT.Split(' ')[0]), ip_test_result.autotest_info_common.localprobecount);
                    myRecord.SetValue(myRecord.GetOrdinal(REMOTE_PROBE_NAME.Split(' ')[0]), ip_test_result.autotest_info_common.remoteprobename);
                    myRecord.SetValue(myRecord.GetOrdinal(REMOTE_PROBE_SN.Split(' ')[0]), ip_test_result.autotest_info_common.remoteprobesn);
                    myRecord.SetValue(myRecord.GetOrdinal(REMOTE_PROBE_COUNT.Split(' ')[0]), ip_test_result.autotest_info_common.remoteprobecount);

                    //cable
                    myRecord.SetValue(myRecord.GetOrdinal(BUILDING.Split(' ')[0]), ip_test_result.autotest_info_common.building);
                    myRecord.SetValue(myRecord.GetOrdinal(FLOOR.Split(' ')[0]), ip_test_result.autotest_info_common.floor);
                    myRecord.SetValue(myRecord.GetOrdinal(ROOM.Split(' ')[0]), ip_test_result.autotest_info_common.room);
                    myRecord.SetValue(myRecord.GetOrdinal(RACK.Split(' ')[0]), ip_test_result.autotest_info_common.rack);
                    myRecord.SetValue(myRecord.GetOrdinal(PATCH_PANEL.Split(' ')[0]), ip_test_result.autotest_info_common.panel);
                    myRecord.SetValue(myRecord.GetOrdinal(PATHWAY.Split(' ')[0]), ip_test_result.autotest_info_common.pathway);
                    myRecord.SetValue(myRecord.GetOrdinal(POSITION.Split(' ')[0]), ip_test_result.autotest_info_common.position);
                    myRecord.SetValue(myRecord.GetOrdinal(CABLE_NAME.Split(' ')[0]), ip_test_result.autotest_info_common.cablename);
                    myRecord.SetValue(myRecord.GetOrdinal(CABLE_MANUFACTURER.Split(' ')[0]), ip_test_result.autotest_info_common.cableManufacturer);
                    myRecord.SetValue(myRecord.GetOrdinal(CABLE_TYPE.Split(' ')[0]), ip_test_result.autotest_info_common.cableType);
                    myRecord.SetValue(myRecord.GetOrdinal(CABLE_PERFORM_GRADE.Split(' ')[0]), ip_test_result.autotest_info_common.cablePerfGrade);
                    myRecord.SetValue(myRecord.GetOrdinal(CONNECTOR_NAME.Split(' ')[0]), ip_test_result.autotest_info_common.connectorName);
                    myRecord.SetValue(myRecord.GetOrdinal(CONNECTOR_MANUFACTURER.Split(' ')[0]), ip_test_result.autotest_info_common.connectorManufacturer);
                    myRecord.SetValue(myRecord.GetOrdinal(CONNECTOR_SHIELD.Split(' ')[0]), ip_test_result.autotest_info_common.connectorType);
                    myRecord.SetValue(myRecord.GetOrdinal(CONNECTOR_PERFORM_GRADE.Split(' ')[0]), ip_test_result.autotest_info_common.connectorPerfGrade);


                    // The H and L geometry, images and scales are written as they are. Any
                    // reordering from validateIPResult or rebuildIPResult has to happen before
                    // this call.
                    myRecord.SetValue(myRecord.GetOrdinal(CENTER_XH.Split(' ')[0]), ip_test_result.centerXH);
                    myRecord.SetValue(myRecord.GetOrdinal(CENTER_YH.Split(' ')[0]), ip_test_result.centerYH);
                    myRecord.SetValue(myRecord.GetOrdinal(WIDTH_H.Split(' ')[0]), ip_test_result.widthH);
                    myRecord.SetValue(myRecord.GetOrdinal(HEIGHT_H.Split(' ')[0]), ip_test_result.heightH);
                    myRecord.SetValue(myRecord.GetOrdinal(IMAGE_HIGH.Split(' ')[0]), ((Byte[])ip_test_result.imageH.data));

                    myRecord.SetValue(myRecord.GetOrdinal(CENTER_XL.Split(' ')[0]), ip_test_result.centerXL);
                    myRecord.SetValue(myRecord.GetOrdinal(CENTER_YL.Split(' ')[0]), ip_test_result.centerYL);
                    myRecord.SetValue(myRecord.GetOrdinal(WIDTH_L.Split(' ')[0]), ip_test_result.widthL);
                    myRecord.SetValue(myRecord.GetOrdinal(HEIGHT_L.Split(' ')[0]), ip_test_result.heightL);
                    myRecord.SetValue(myRecord.GetOrdinal(IMAGE_LOW.Split(' ')[0]), ((Byte[])ip_test_result.imageL.data));

                    myRecord.SetValue(myRecord.GetOrdinal(NM_PER_PIXEL_H.Split(' ')[0]), ip_test_result.NMPerPixelH);
                    myRecord.SetValue(myRecord.GetOrdinal(NM_PER_PIXEL_L.Split(' ')[0]), ip_test_result.NMPerPixelL);
                    // The feature map sizes are written unconditionally, even when the blobs below
                    // are skipped.
                    myRecord.SetValue(myRecord.GetOrdinal(SIZE_FEATURE_H.Split(' ')[0]), ip_test_result.sizeFeatureH);
                    myRecord.SetValue(myRecord.GetOrdinal(SIZE_FEATURE_L.Split(' ')[0]), ip_test_result.sizeFeatureL);
                    myRecord.SetValue(myRecord.GetOrdinal(SIZE_IP_REPORT.Split(' ')[0]), ip_test_result.sizeReport);

                    // The two feature map blobs and the report blob are written only when
                    // sizeReport is positive. Otherwise those columns keep whatever the new record
                    // holds.
                    if (ip_test_result.sizeReport > 0)
                    {
                        myRecord.SetValue(myRecord.GetOrdinal(FEATURE_L.Split(' ')[0]), ((Byte[])ip_test_result.featuremaplow.data));
                        myRecord.SetValue(myRecord.GetOrdinal(FEATURE_H.Split(' ')[0]), ((Byte[])ip_test_result.featuremaphigh.data));
                        myRecord.SetValue(myRecord.GetOrdinal(IP_REPORT.Split(' ')[0]), ((Byte[])ip_test_result.report.data));
                    }
                    myRecord.SetValue(myRecord.GetOrdinal(CLADDING_DIAM.Split(' ')[0]), ip_test_result.claddingDiam);
                    myRecord.SetValue(myRecord.GetOrdinal(CORE_DIAM.Split(' ')[0]), ip_test_result.coreDiam);
                    myRecord.SetValue(myRecord.GetOrdinal(NUM_ZONE.Split(' ')[0]), ip_test_result.numZone);


                    // The row is stored by this call. The connection and command are released only
                    // after it succeeds.
                    results.Insert(myRecord);

                    sqlConnection.Close();

                    sqlConnection.Dispose();
                    sqlCommand.Dispose();
                }
                catch (SqlCeException ex)
                {
                    // The exception message goes to the console, and the caller sees only the
                    // SQL_ERROR code.
                    Console.WriteLine(ex.Message);
                    return ErrorCodeDB.SQL_ERROR;
                }

                return ErrorCodeDB.SUCCESSFUL;

            }

            #endregion 


         
            #endregion

        }
    }
}
