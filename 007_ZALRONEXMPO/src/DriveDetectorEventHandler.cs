/*
 * Declares the callback signature for drive detector events, with a sender and
 * DriveDetectorEventArgs.
 */
using ZALRONEX.Device;

namespace ZALRONEX.MPO
{
    public delegate void DriveDetectorEventHandler(object sender, DriveDetectorEventArgs e);
}
