using System;

/// <summary> TSV File Metadata </summary>
[Serializable]
public class TSVFileMetadata
{
    /// <summary>
    /// Nullable, so a missing update time stays distinct from DateTime.MinValue.
    /// </summary>
    public DateTime? updatedTime;
}
