/*
 * Twelve transmit channel flags, one bit each from bit 0 to bit 11, combinable into a mask.
 */
using System;

namespace ZALRONEX.MPO
{
    [Flags]
    public enum MPOChannel
    {
	    TX1  = 1 << 0,
	    TX2  = 1 << 1,
	    TX3  = 1 << 2,
	    TX4  = 1 << 3,
	    TX5  = 1 << 4,
	    TX6  = 1 << 5,
	    TX7  = 1 << 6,
	    TX8  = 1 << 7,
	    TX9  = 1 << 8,
	    TX10 = 1 << 9,
	    TX11 = 1 << 10,
	    TX12 = 1 << 11
    };
}
