namespace ZALRONEX.MPO
{
    /// <summary>
    /// Values count up from zero in the order listed, so reordering changes stored numbers.
    /// </summary>
    public enum VMPO_ZalronexResourceTypeE
    {
        THM = 0,
	    TLM,
	    PFRXML,
	    HM,
	    LM
    };
}
