namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Reports how far website generation has got, from 0 to 1; returning false cancels it.
    /// </summary>
    public delegate bool GenerateWebsiteForUploadProgressCallBack(double progress);
}
