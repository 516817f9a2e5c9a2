/*
 * Resource kinds numbered from 0: high and low resolution feature maps, a test report, and high
 * and low resolution images.
 */
namespace ZALRONEX.MPO
{
    public enum VMPO_ZalronexResourceTypeE
    {
        VMPO_RESOURCE_TYPE_IP_FEATURE_MAP_HIGH_RESOLUTION = 0,
	    VMPO_RESOURCE_TYPE_IP_FEATURE_MAP_LOW_RESOLUTION,
	    VMPO_RESOURCE_TYPE_IP_TEST_REPORT,
	    VMPO_RESOURCE_TYPE_IP_IMAGE_HIGH_RESOLUTION,
	    VMPO_RESOURCE_TYPE_IP_IMAGE_LOW_RESOLUTION
    };
}
