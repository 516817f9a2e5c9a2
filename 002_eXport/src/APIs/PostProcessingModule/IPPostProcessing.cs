/*
 * Turns the raw output of an inspection probe into usable results and pictures. The report XML is
 * parsed three ways: into particles keyed by label, into per-zone name and pass/fail bytes, and
 * into a firmware string. Zone results fold into one overall verdict. getIPFeaturedImage joins the
 * particle dictionary with a run-length decoded feature map to paint each particle's pixels by its
 * result. It then draws the core, cladding and zone circles over the grey image.
 * compressFeatureMap writes the same (value, count) pairs that decompressFeatureMap reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.IO;
using eXport.Structure;
using System.Runtime.InteropServices;
using System.Xml;


namespace eXport.APIs.PostProcessingModule
{
    class IPPostProcessing
    {
        /// <summary>
        /// One particle row from the report. label is the key that getIPFeaturedImage matches
        /// against the values in the feature map.
        /// </summary>
        public struct Particles
        {
            public int label;
            public CommonStructure.ResultType result;
            public string particle_type;
            public double area;
            public double contrast;
        }

        /// <summary>
        /// Reads every particle under the first Particles element into a dictionary keyed by label.
        /// Particles with label 0 or 1 are dropped, matching the label &gt; 1 test in
        /// getIPFeaturedImage. Any exception, such as a duplicate label in Add, ends parsing, and
        /// the particles collected so far are returned.
        /// </summary>
        public static Dictionary<int, Particles> getIPReportXML(byte[] xml_stream)
        {
            Dictionary<int, Particles> result = new Dictionary<int, Particles>();
            string sData = System.Text.Encoding.UTF8.GetString(xml_stream);
            XmlReader xmlReader = XmlReader.Create(new StringReader(sData));

            //Just to skip NetSIm report node
            xmlReader.ReadToFollowing("Particles");
            // Moves off the Particles start tag onto its first child, where the loop expects to
            // find each particle element with its Kind attribute.
            xmlReader.Read();        
            try
            {
                do
                {
                    Particles particle;
                    particle = new Particles();

                    if (xmlReader.HasAttributes)
                    {
                        particle.particle_type = xmlReader.GetAttribute("Kind");
                    }
                
                    xmlReader.Read();

                    //To get end of report node
                    if (xmlReader.NodeType == XmlNodeType.EndElement && xmlReader.Name.Equals("Particles"))
                    {
                        return result;
                    }
                    // Each ReadToFollowing searches forward in document order, so the fields must
                    // appear in the order Label, AreaUM2, Contrast, Passes within each particle.
                    if (xmlReader.ReadToFollowing("Label"))
                    {
                        // Read steps onto the element's text node, and ReadContentAs* then
                        // converts that text.
                        if (xmlReader.Read() && xmlReader.HasValue)
                        {
                            particle.label = xmlReader.ReadContentAsInt();
                        }
                    }
                    if (xmlReader.ReadToFollowing("AreaUM2"))
                    {
                        if (xmlReader.Read() && xmlReader.HasValue)
                        {
                            particle.area = xmlReader.ReadContentAsDouble();
                        }
                    }
                    if (xmlReader.ReadToFollowing("Contrast"))
                    {
                        if (xmlReader.Read() && xmlReader.HasValue)
                        {
                            particle.contrast = xmlReader.ReadContentAsDouble();
                        }
                    }
                    if (xmlReader.ReadToFollowing("Passes"))
                    {
                        if (xmlReader.Read() && xmlReader.HasValue)
                        {
                            // Any text containing "true" counts as PASS, and anything else as
                            // FAIL.
                            if (xmlReader.Value.Contains("true"))
                                particle.result = CommonStructure.ResultType.PASS;
                            else
                                particle.result = CommonStructure.ResultType.FAIL;
                        }
                    }

                    if (particle.label > 1)
                    {
                        result.Add(particle.label, particle);
                    }
                    // Advances the reader five nodes past the Passes text. The loop ends when this
                    // lands on the closing Particles element.
                    xmlReader.Read();
                    xmlReader.Read();
                    xmlReader.Read();
                    xmlReader.Read();
                    xmlReader.Read();
                   } while (!(xmlReader.NodeType == XmlNodeType.EndElement && xmlReader.Name.Equals("Particles")));
            }
            catch
            {
            }
            
            xmlReader.Close();
            return result;
        }

        /// <summary>
        /// Returns exactly NumberofZones entries. Zones missing from the report keep null name and
        /// result arrays, which getIPOverallPassFail skips.
        /// </summary>
        public static InspectionProbeStructure.ZoneDetail[] getZoneDetailsFromReportXML(byte[] xml_stream, int NumberofZones)
        {
            // The entries start as default structs, so name and result stay null until a zone is
            // found.
            InspectionProbeStructure.ZoneDetail[] zone_details = new InspectionProbeStructure.ZoneDetail[NumberofZones];
            string sData = System.Text.Encoding.UTF8.GetString(xml_stream);
            XmlReader xmlReader = XmlReader.Create(new StringReader(sData));
            try
            {
                for (int i = 0; i < NumberofZones; i++)
                {
                    // Zone i is the i-th InspectionZone in document order. Its Passes is the next
                    // one after that element.
                    xmlReader.ReadToFollowing("InspectionZone");
                    if (xmlReader.HasAttributes)
                    {
                        // A missing ZoneName attribute gives null, which makes GetBytes throw, so
                        // the catch ends the fill for this and all later zones.
                        zone_details[i].name = System.Text.Encoding.ASCII.GetBytes(xmlReader.GetAttribute("ZoneName"));
                    }

                    if (xmlReader.ReadToFollowing("Passes"))
                    {
                        if (xmlReader.Read())
                        {
                            string pass_fail = xmlReader.ReadContentAsString();
                            // "true" and "false" become the 4-byte texts "PASS" and "FAIL".
                            // getBytesZoneDetailStr copies exactly those 4 bytes per zone.
                            if (pass_fail == "true")
                            {
                                zone_details[i].result = System.Text.Encoding.ASCII.GetBytes("PASS");
                            }
                            else if (string.Equals(pass_fail, "false"))
                            {
                                zone_details[i].result = System.Text.Encoding.ASCII.GetBytes("FAIL");
                            }
                            else
                            {
                                zone_details[i].result = System.Text.Encoding.ASCII.GetBytes(xmlReader.ReadContentAsString());
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            xmlReader.Close();
            return zone_details;
        }


        /// <summary>
        /// Returns the text of the first Camera_Firmware element, or an empty string when it is
        /// absent or reading fails.
        /// </summary>
        public static string getCameraFirmwareFromReportXML(byte[] xml_stream)
        {
            string sData = System.Text.Encoding.UTF8.GetString(xml_stream);
            XmlReader xmlReader = XmlReader.Create(new StringReader(sData));
            try
            {
                if (xmlReader.ReadToFollowing("Camera_Firmware"))
                {
                    if (xmlReader.Read())
                    {
                        return xmlReader.ReadContentAsString();
                    }
                }
            }
            catch
            {
            }

            xmlReader.Close();
            return string.Empty;
        }

        /// <summary>
        /// FAIL as soon as any zone's result text contains "FAIL". Zones with a null result are
        /// skipped, and an empty array gives PASS.
        /// </summary>
        public static CommonStructure.ResultType getIPOverallPassFail(InspectionProbeStructure.ZoneDetail[] zone_details)
        {
           foreach (InspectionProbeStructure.ZoneDetail zone in zone_details)
           {
               if (zone.result != null && Encoding.ASCII.GetString(zone.result).Contains("FAIL"))
               {
                    return CommonStructure.ResultType.FAIL;
               }
            }
            return CommonStructure.ResultType.PASS;
        }


        /// <summary>
        /// Without the OLTS85 flag, img_stream is raw 8-bit pixels, one byte each, row after row.
        /// With the flag, it is an encoded image file that Image.FromStream decodes.
        /// </summary>
        public static Bitmap getIPGrayscaleImage(byte[] img_stream, int width, int height, bool test_type_OLTS85)
        {
            Bitmap grayScale;
            if (!test_type_OLTS85)
            {
                // The Bitmap constructor below takes width as the stride, which GDI+ requires to
                // be a multiple of 4. At most width*height bytes are copied from the stream.
                int bufferSize = (int)(width * height);
                System.IntPtr ptrGrayImage = System.Runtime.InteropServices.Marshal.AllocHGlobal(bufferSize);
                System.Runtime.InteropServices.Marshal.Copy(img_stream, 0, ptrGrayImage, Math.Min(img_stream.Length, bufferSize));
                // A bitmap built on the unmanaged buffer reads it directly, so a copy that owns its
                // pixels is returned and the buffer is freed.
                using (Bitmap onBuffer = new Bitmap(width, height, width, System.Drawing.Imaging.PixelFormat.Format8bppIndexed, ptrGrayImage))
                    grayScale = onBuffer.Clone(new Rectangle(0, 0, width, height), System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
                System.Runtime.InteropServices.Marshal.FreeHGlobal(ptrGrayImage);
            }
            else
            {
                using (MemoryStream ms = new MemoryStream(img_stream))
                {
                    Image img = Image.FromStream(ms);
                    // Copying into a new Bitmap inside the using gives an image that no longer
                    // needs the stream once it is disposed.
                    grayScale = new Bitmap(img);
                }
            }

            if (!test_type_OLTS85)
            {
                //https://stackoverflow.com/questions/3592227/how-to-change-the-pixelformat-of-an-image-from-24bpprgb-to-8bppindexed
                System.Drawing.Imaging.ColorPalette pal = grayScale.Palette;

                Uk.Org.Adcock.Parallel.Parallel.For(0, 255, intensity =>
                {
                    // Maps each index to the grey with that intensity in red, green and blue, so
                    // index 128 shows as (128,128,128).
                    pal.Entries[intensity] = Color.FromArgb(intensity, intensity, intensity);
                });

                grayScale.Palette = pal;
            }
            return grayScale;
        }

        /// <summary>
        /// The output is the grey image as RGB, with particle pixels painted blue for PASS and red
        /// for FAIL. Over it go a white core circle, a yellow cladding circle and one circle per
        /// zone in that zone's own color. size is the compressed feature length in bytes.
        /// </summary>
        public static Bitmap getIPFeaturedImage(Dictionary<int, Particles> particle_results, byte[] img_stream, byte[] feature_stream, double cladDiam,
                                                double coreDiam, int centerX, int centerY, double nmperpix, int width, int height, int size,
                                                InspectionProbeStructure.ZoneDetail[] zone_details)
        {
            ushort[] feature_map = new ushort[width * height];

            feature_map = decompressFeatureMap(feature_stream, width, height, size);
            Bitmap eTracer_bmp = convertIPGrayScaleToRGB(img_stream, width, height);

            // Pixel index i maps to x = i % width and y = i / width. With width 640, i = 1300
            // gives (20, 2).
            for (int i = 0; i < feature_map.Length; i++)
            {
                // Only labels above 1 that are also in the dictionary are painted, so other pixels
                // keep their grey.
                if (feature_map[i] > 1 && particle_results.ContainsKey(feature_map[i]))
                {
                    if (particle_results[feature_map[i]].result == CommonStructure.ResultType.PASS)
                    {
                        eTracer_bmp.SetPixel(i % width, i / width, System.Drawing.Color.Blue);
                    }
                    else
                    {
                        eTracer_bmp.SetPixel(i % width, i / width, System.Drawing.Color.Red);
                    }
                }
            }

            Pen pen;
            Graphics gr = Graphics.FromImage(eTracer_bmp);
            gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            pen = new Pen(System.Drawing.Color.White);
            // The center is integer-divided by 10 and then moved back by half the diameter to get
            // the bounding box's top-left corner. For centerX 3200 and a 500-pixel diameter, the
            // left edge is 320 - 250 = 70.
            gr.DrawEllipse(pen, (centerX / 10 - convertDiameterUMToPix(coreDiam, nmperpix) / 2),
                                (centerY / 10 - convertDiameterUMToPix(coreDiam, nmperpix) / 2),
                                convertDiameterUMToPix(coreDiam, nmperpix),
                                convertDiameterUMToPix(coreDiam, nmperpix));
            pen = new Pen(System.Drawing.Color.Yellow);
            gr.DrawEllipse(pen, (centerX / 10 - convertDiameterUMToPix(cladDiam, nmperpix) / 2),
                                (centerY / 10 - convertDiameterUMToPix(cladDiam, nmperpix) / 2),
                                convertDiameterUMToPix(cladDiam, nmperpix),
                                convertDiameterUMToPix(cladDiam, nmperpix));

            foreach (InspectionProbeStructure.ZoneDetail zone_detail in zone_details)
            {
                // BitConverter gives the int's bytes in machine order. Bytes 0, 1 and 2 are used
                // as red, green and blue.
                byte[] colors = BitConverter.GetBytes(zone_detail.outerDiaColorValue);
                pen = new Pen(System.Drawing.Color.FromArgb(colors[0], colors[1], colors[2]));

                gr.DrawEllipse(pen, (centerX / 10 - convertDiameterUMToPix(zone_detail.outerDiamteterUM, nmperpix) / 2),
                                (centerY / 10 - convertDiameterUMToPix(zone_detail.outerDiamteterUM, nmperpix) / 2),
                                convertDiameterUMToPix(zone_detail.outerDiamteterUM, nmperpix),
                                convertDiameterUMToPix(zone_detail.outerDiamteterUM, nmperpix));
            }


            return eTracer_bmp;
        }

        /// <summary>
        /// Micrometres are turned into nanometres and divided by the pixel size, then truncated.
        /// For 125 um at 250 nm per pixel, 125000 / 250 gives 500 pixels.
        /// </summary>
        private static int convertDiameterUMToPix(double diameterUM, double nmperpix)
        {

            return (int)((diameterUM * 1000) / nmperpix);
        }

        /// <summary>
        /// Copies each grey byte into red, green and blue. img_stream must hold at least
        /// width*height bytes.
        /// </summary>
        private static Bitmap convertIPGrayScaleToRGB(byte[] img_stream, int width, int height)
        {
            Bitmap colorImg = new Bitmap(width, height);
            for (int i = 0; i < width * height; i++)
            {
                colorImg.SetPixel(i % width, i / width, System.Drawing.Color.FromArgb(img_stream[i], img_stream[i], img_stream[i]));
            }
            return colorImg;
        }


        /// <summary>
        /// Expands run-length pairs into one ushort per pixel. Every 4 bytes hold a 16-bit value
        /// and a 16-bit repeat count, read in machine byte order. size is the byte count and should
        /// be a multiple of 4. The repeat counts together must not exceed width*height.
        /// </summary>
        public static ushort[] decompressFeatureMap(byte[] compress_feature, int width, int height, int size)
        {
            int counter = 0;
            ushort color, repeat;

            ushort[] uncompress_feature = new ushort[height * width];
            for (int i = 0; i < size; i += 4)
            {
                color = BitConverter.ToUInt16(compress_feature, i);
                repeat = BitConverter.ToUInt16(compress_feature, i + 2);

                for (int j = 0; j < repeat; j++)
                {
                    uncompress_feature[counter++] = color;
                }
            }
            return uncompress_feature;
        }

        /// <summary>
        /// Encodes the map as (value, count) ushort pairs and returns compDatasize as the number of
        /// ushorts written, two per run. For [7,7,9] the output is 7,2,9,1 with compDatasize 4.
        /// </summary>
        public static ushort[] compressFeatureMap(ushort[] featuremap, int width, int height, ref int compDatasize)
        {
            ushort colorLast = 0;
            ushort colorCurrent = 0;
            ushort repeat = 0;
            int i, size;

            //Storage length = colorLast(Unit16 = size is 2bytes) + repeat(Uint16 = size is 2bytes)
            int EndStorage = 60000;

            ushort[] compfeaturemap = new ushort[width * height];
            compDatasize = 0;
            colorLast = featuremap[0];

            size = height * width;
            for (i = 0; i < size; ++i)
            {
                colorCurrent = featuremap[i];

                if (colorCurrent == colorLast)
                {
                    ++repeat;

                    // A run is closed when it reaches 0xff00 pixels or when the last pixel is
                    // reached. A longer run is split into several pairs of the same value.
                    if (repeat == 0xff00 || i == size - 1)
                    {
                        compfeaturemap[compDatasize] = featuremap[i];
                        compfeaturemap[compDatasize + 1] = repeat;
                        compDatasize += 2;
                        // Stops once the output holds EndStorage ushorts.
                        if (compDatasize >= EndStorage)
                            return compfeaturemap;

                        colorLast = colorCurrent;
                        repeat = 0;
                    }
                }
                else
                {
                    // The run that just ended belongs to the previous pixel's value. The current
                    // pixel starts a new run with a count of 1.
                    compfeaturemap[compDatasize] = featuremap[i - 1];
                    compfeaturemap[compDatasize + 1] = repeat;
                    compDatasize += 2;
                    // This branch stops once the output holds half of EndStorage ushorts.
                    if (compDatasize >= (EndStorage / 2))
                        return compfeaturemap;

                    colorLast = colorCurrent;
                    repeat = 1;

                    // A last pixel that starts a run closes it at once, as a run of one.
                    if (i == size - 1)
                    {
                        compfeaturemap[compDatasize] = colorCurrent;
                        compfeaturemap[compDatasize + 1] = repeat;
                        compDatasize += 2;
                    }
                }
            }

            return compfeaturemap;
        }
    }
}
