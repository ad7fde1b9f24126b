namespace GARTEFEN.WildRose.Medical.Document
{
    /// <summary>
    /// Kind of medical document; WME_DocFactory maps it to the docType attribute (mediDoc, measDoc,
    /// ecgDoc).
    /// </summary>
    public enum EWME_DocumentType
    {
        Medical,
        Measurement,
        ECG
    }
}
