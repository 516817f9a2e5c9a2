/*
 * Turns raw CM600 measurement arrays into per-pin label strings, and picks a cable length from the
 * stored pair lengths. getWiremap reads nine entries (eight pins plus shield) from x_val and
 * split_wire. It passes each entry through one of three private lookup switches, which share the
 * PIN_ and SPLIT_PIN_ constants. Which lookups run depends on the WIRE_ORDER, SPLIT_MODE and
 * WIRE_SHORT bits of the mode argument. getCableLength works on its own from a CM600TestResult,
 * and no state is kept between calls.
 */
using System;
using System.Collections.Generic;
using static eXport.Structure.CM600Structure;
using static eXport.Structure.CopperStructure;

namespace eXport.APIs.PostProcessingModule
{
    class CM600PostProcessing
    {
        /// <summary>
        /// value for pin 1
        /// </summary>
        public const int PIN_1 = 42;
        /// <summary>
        /// value for pin 2
        /// </summary>
        public const int PIN_2 = 57;
        /// <summary>
        /// value for pin 3
        /// </summary>
        public const int PIN_3 = 77;
        /// <summary>
        /// value for pin 4
        /// </summary>
        public const int PIN_4 = 92;
        /// <summary>
        /// value for pin 5
        /// </summary>
        public const int PIN_5 = 112;
        /// <summary>
        /// value for pin 6
        /// </summary>
        public const int PIN_6 = 127;
        /// <summary>
        /// value for pin 7
        /// </summary>
        public const int PIN_7 = 147;
        /// <summary>
        /// value for pin 8
        /// </summary>
        public const int PIN_8 = 162;
        /// <summary>
        /// value for pin 9
        /// </summary>
        public const int PIN_9 = 182;

        /// <summary>
        /// value for split pin 1
        /// </summary>
        public const int SPLIT_PIN_1 = 1;
        /// <summary>
        /// value for split pin 2
        /// </summary>
        public const int SPLIT_PIN_2 = 2;
        /// <summary>
        /// value for split pin 3
        /// </summary>
        public const int SPLIT_PIN_3 = 3;
        /// <summary>
        /// value for split pin 4
        /// </summary>
        public const int SPLIT_PIN_4 = 4;
        /// <summary>
        /// value for split pin 5
        /// </summary>
        public const int SPLIT_PIN_5 = 5;
        /// <summary>
        /// value for split pin 6
        /// </summary>
        public const int SPLIT_PIN_6 = 6;
        /// <summary>
        /// value for split pin 7
        /// </summary>
        public const int SPLIT_PIN_7 = 7;
        /// <summary>
        /// value for split pin 8
        /// </summary>
        public const int SPLIT_PIN_8 = 8;

        /// <summary>
        /// Builds a WireMapResult with one label for each of pins 1–8 and the shield. Without the
        /// WIRE_ORDER bit nothing is read and the result is returned as constructed. Each bit is
        /// tested with (mode &amp; flag) == flag, so several bits can be set at once. Under
        /// WIRE_ORDER, x_val must hold at least nine entries, since x_val[8] is always read.
        /// split_wire needs nine entries only under WIRE_SHORT, which reads split_wire[8].
        /// </summary>
        static public WireMapResult getWiremap(ushort[] x_val, byte[] split_wire, byte short_pair, Mode mode)
        {
            WireMapResult result = new WireMapResult();
            if ((mode & Mode.WIRE_ORDER) == Mode.WIRE_ORDER)
            {
                // In split mode a pin keeps its R label only when its x_val is nonzero and
                // split_wire names the one partner listed for it. Any other nonzero x_val yields
                // an S label for the split_wire value. Partners are pin1–SPLIT_PIN_2,
                // pin2–SPLIT_PIN_1, pin3–SPLIT_PIN_4, pin4–SPLIT_PIN_5, pin5–SPLIT_PIN_6,
                // pin6–SPLIT_PIN_3, pin7–SPLIT_PIN_8 and pin8–SPLIT_PIN_7. Example: x_val[0] = 57
                // with split_wire[0] = 2 gives "R2"; with split_wire[0] = 3 it gives "S3".
                if ((mode & Mode.SPLIT_MODE) == Mode.SPLIT_MODE)
                {
                    if (x_val[0] > 0)
                    {
                        if (split_wire[0] == SPLIT_PIN_2)
                        {
                            // x_val[0] is nonzero here but can still miss every PIN_ constant,
                            // which gives an empty label.
                            result.wmap_pin1 = getStringFromPixel(x_val[0]);
                        }
                        else
                        {
                            result.wmap_pin1 = getStringFromSplitValue(split_wire[0]);
                        }
                    }
                    else
                    {
                        // A zero x_val matches none of the PIN_ constants, so the pin's label here
                        // is always an empty string.
                        result.wmap_pin1 = getStringFromPixel(x_val[0]);
                    }

                    if (x_val[1] > 0)
                    {
                        if (split_wire[1] == SPLIT_PIN_1)
                        {
                            result.wmap_pin2 = getStringFromPixel(x_val[1]);
                        }
                        else
                        {
                            result.wmap_pin2 = getStringFromSplitValue(split_wire[1]);
                        }
                    }
                    else
                    {
                        result.wmap_pin2 = getStringFromPixel(x_val[1]);
                    }

                    if (x_val[2] > 0)
                    {
                        if (split_wire[2] == SPLIT_PIN_4)
                        {
                            result.wmap_pin3 = getStringFromPixel(x_val[2]);
                        }
                        else
                        {
                            result.wmap_pin3 = getStringFromSplitValue(split_wire[2]);
                        }
                    }
                    else
                    {
                        result.wmap_pin3 = getStringFromPixel(x_val[2]);
                    }

                    if (x_val[3] > 0)
                    {
                        if (split_wire[3] == SPLIT_PIN_5)
                        {
                            result.wmap_pin4 = getStringFromPixel(x_val[3]);
                        }
                        else
                        {
                            result.wmap_pin4 = getStringFromSplitValue(split_wire[3]);
                        }
                    }
                    else
                    {
                        result.wmap_pin4 = getStringFromPixel(x_val[3]);
                    }

                    if (x_val[4] > 0)
                    {
                        if (split_wire[4] == SPLIT_PIN_6)
                        {
                            result.wmap_pin5 = getStringFromPixel(x_val[4]);
                        }
                        else
                        {
                            result.wmap_pin5 = getStringFromSplitValue(split_wire[4]);
                        }
                    }
                    else
                    {
                        result.wmap_pin5 = getStringFromPixel(x_val[4]);
                    }

                    if (x_val[5] > 0)
                    {
                        if (split_wire[5] == SPLIT_PIN_3)
                        {
                            result.wmap_pin6 = getStringFromPixel(x_val[5]);
                        }
                        else
                        {
                            result.wmap_pin6 = getStringFromSplitValue(split_wire[5]);
                        }
                    }
                    else
                    {
                        result.wmap_pin6 = getStringFromPixel(x_val[5]);
                    }

                    if (x_val[6] > 0)
                    {
                        if (split_wire[6] == SPLIT_PIN_8)
                        {
                            result.wmap_pin7 = getStringFromPixel(x_val[6]);
                        }
                        else
                        {
                            result.wmap_pin7 = getStringFromSplitValue(split_wire[6]);
                        }
                    }
                    else
                    {
                        result.wmap_pin7 = getStringFromPixel(x_val[6]);
                    }

                    if (x_val[7] > 0)
                    {
                        if (split_wire[7] == SPLIT_PIN_7)
                        {
                            result.wmap_pin8 = getStringFromPixel(x_val[7]);
                        }
                        else
                        {
                            result.wmap_pin8 = getStringFromSplitValue(split_wire[7]);
                        }
                    }
                    else
                    {
                        result.wmap_pin8 = getStringFromPixel(x_val[7]);
                    }

                    // The shield has no split check and always takes its label from the x_val
                    // lookup.
                    result.wmap_shield = getStringFromPixel(x_val[8]);
                }
                else
                {
                    // Outside split mode every pin, and the shield, is labelled directly from its
                    // x_val entry.
                    result.wmap_pin1 = getStringFromPixel(x_val[0]);
                    result.wmap_pin2 = getStringFromPixel(x_val[1]);
                    result.wmap_pin3 = getStringFromPixel(x_val[2]);
                    result.wmap_pin4 = getStringFromPixel(x_val[3]);
                    result.wmap_pin5 = getStringFromPixel(x_val[4]);
                    result.wmap_pin6 = getStringFromPixel(x_val[5]);
                    result.wmap_pin7 = getStringFromPixel(x_val[6]);
                    result.wmap_pin8 = getStringFromPixel(x_val[7]);
                    result.wmap_shield = getStringFromPixel(x_val[8]);
                }
                // Short mode appends a space and an L label, taken from the same split_wire
                // entries that split mode reads as split codes. It also applies on top of split
                // mode when both bits are set. Example: "R1" with split_wire[0] = 4 becomes "R1
                // L6". An unmatched code appends only the space, giving "R1 ".
                if ((mode & Mode.WIRE_SHORT) == Mode.WIRE_SHORT)
                {
                    result.wmap_pin1 = result.wmap_pin1 + string.Format(" {0}", getStringFromShortValue(split_wire[0]));
                    result.wmap_pin2 = result.wmap_pin2 + string.Format(" {0}", getStringFromShortValue(split_wire[1]));
                    result.wmap_pin3 = result.wmap_pin3 + string.Format(" {0}", getStringFromShortValue(split_wire[2]));
                    result.wmap_pin4 = result.wmap_pin4 + string.Format(" {0}", getStringFromShortValue(split_wire[3]));
                    result.wmap_pin5 = result.wmap_pin5 + string.Format(" {0}", getStringFromShortValue(split_wire[4]));
                    result.wmap_pin6 = result.wmap_pin6 + string.Format(" {0}", getStringFromShortValue(split_wire[5]));
                    result.wmap_pin7 = result.wmap_pin7 + string.Format(" {0}", getStringFromShortValue(split_wire[6]));
                    result.wmap_pin8 = result.wmap_pin8 + string.Format(" {0}", getStringFromShortValue(split_wire[7]));
                    result.wmap_shield = result.wmap_shield + string.Format(" {0}", getStringFromShortValue(split_wire[8]));
                }
            }
            return result;
        }

        /// <summary>
        /// Returns an R label when the value equals one of the nine PIN_ constants, and an empty
        /// string otherwise. The labels do not follow constant order: PIN_4, PIN_5 and PIN_6 give
        /// R6, R4 and R5, so 92 becomes "R6".
        /// </summary>
        static private string getStringFromPixel(ushort pix)
        {
            switch (pix)
            {
                case PIN_1: return "R1";
                case PIN_2: return "R2";
                case PIN_3: return "R3";
                case PIN_4: return "R6";
                case PIN_5: return "R4";
                case PIN_6: return "R5";
                case PIN_7: return "R7";
                case PIN_8: return "R8";
                case PIN_9: return "R9";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Returns an S label for codes 1–8 and an empty string for anything else. Codes 4, 5 and 6
        /// give S6, S4 and S5, the same reordering as the R labels.
        /// </summary>
        static private string getStringFromSplitValue(int value)
        {
            switch (value)
            {
                case SPLIT_PIN_1: return "S1";
                case SPLIT_PIN_2: return "S2";
                case SPLIT_PIN_3: return "S3";
                case SPLIT_PIN_4: return "S6";
                case SPLIT_PIN_5: return "S4";
                case SPLIT_PIN_6: return "S5";
                case SPLIT_PIN_7: return "S7";
                case SPLIT_PIN_8: return "S8";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Uses the same code table as getStringFromSplitValue but with L labels, so 5 gives "L4".
        /// Unmatched values give an empty string, which still leaves the caller's added space.
        /// </summary>
        static private string getStringFromShortValue(int value)
        {
            switch (value)
            {
                case SPLIT_PIN_1: return "L1";
                case SPLIT_PIN_2: return "L2";
                case SPLIT_PIN_3: return "L3";
                case SPLIT_PIN_4: return "L6";
                case SPLIT_PIN_5: return "L4";
                case SPLIT_PIN_6: return "L5";
                case SPLIT_PIN_7: return "L7";
                case SPLIT_PIN_8: return "L8";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Reports the longest of the four pair lengths. With METERS set the value is returned
        /// as stored. Otherwise it is divided by 3.28, so 328.0 becomes 100.0. The division runs in
        /// double before the cast back to float.
        /// </summary>
        static public float getCableLength(CM600TestResult cm600_test_result)
        {
            List<float> list = new List<float>();
            list.Add(cm600_test_result.CM600_file_type.pair1_length);   // 1-2
            list.Add(cm600_test_result.CM600_file_type.pair2_length);   // 3-6
            list.Add(cm600_test_result.CM600_file_type.pair3_length);   // 4-5
            list.Add(cm600_test_result.CM600_file_type.pair4_length);   // 7-8
            // The ascending sort leaves the longest pair at index 3, since the list always holds
            // four values. For example, 12.5, 40.0, 39.5, 41.0 sorts to put 41.0 last.
            list.Sort();
            // The stored mode is a raw number. Casting it to Mode lets the METERS bit be tested
            // the same way getWiremap tests its flags.
            if (((Mode)cm600_test_result.CM600_file_type.mode & Mode.METERS) == Mode.METERS)
            {
                // Meters
                return (float)list[list.Count - 1];
            }
            else
            {
                // Feets
                return (float)(list[list.Count - 1] / 3.28);
            }
        }
    }
}
