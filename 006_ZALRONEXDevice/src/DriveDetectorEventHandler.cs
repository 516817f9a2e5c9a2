/*
 * Declares the callback signature for drive-detection events that carry DriveDetectorEventArgs.
 */
namespace ZALRONEX.Device
{
    public delegate void DriveDetectorEventHandler(object sender, DriveDetectorEventArgs e);
}
