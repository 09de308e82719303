/*
 * Declares enums that name four document kinds and the header, body and connection fields of
 * driver, OPC and OPC UA documents. Every member has an explicit integer value, and each enum
 * counts up from zero with no gaps.
 */
#region Using directives



using System.Windows.Forms;

#endregion

namespace Studio.Libraries.Files
{  
    /// <summary>
    /// Explicit values fix each kind's integer, so reordering or inserting members does not change
    /// what existing members cast to.
    /// </summary>
    public enum StudioDocumentType
    {
        Driver = 0,
        Opc = 1,
        OpcUa = 2,
        OpcUaConnection = 3
    }

    /// <summary>
    /// Driver header fields run from 0 to 14, with Min (13) and Max (14) placed directly after
    /// MinMax (12).
    /// </summary>
    public enum DriverHeaderFields
    {
        Description = 0,
        Priority = 1,
        ReadTrigger = 2,
        EnableRead = 3,
        ReadCompleted = 4,
        ReadStatus = 5,
        WriteTrigger = 6,
        EnableWriteOnChange = 7,
        WriteCompleted = 8,
        WriteStatus = 9,
        Station = 10,
        Header = 11,
        MinMax = 12,
        Min = 13,
        Max = 14
    }

    /// <summary>
    /// Fields of each driver body line: a tag name, its address, and the Div and Add values.
    /// </summary>
    public enum DriverBodyFields
    {
        TagName = 0,
        Address = 1,
        Div = 2,
        Add = 3
    }

    /// <summary>
    /// OPC header fields are numbered contiguously from 0 to 9.
    /// </summary>
    public enum OpcHeaderFields
    {
        Description = 0,
        ServerIdentifier = 1,
        Disable = 2,
        ReadUpdateRate = 3,
        PercentDeadband = 4,
        Status = 5,
        RemoteServerName = 6,
        ReadBeforeWriting = 7,
        ReadAfterWriting = 8,
        AcceptTagName = 9
    }

    /// <summary>
    /// These match OpcUaBodyFields for TagName 0 through Add 4; only the OPC UA enum adds NodeId as
    /// 5.
    /// </summary>
    public enum OpcBodyFields
    {
        TagName = 0,
        Item = 1,
        Scan = 2,
        Div = 3,
        Add = 4
    }

    /// <summary>
    /// Connection fields 0 to 18 cover the endpoint, credentials, timeouts, watchdog, browsing and
    /// security settings.
    /// </summary>
    public enum OpcUaConnectionFields
    {
        ServerName = 0,
        EndPoint = 1,
        UserName = 2,
        Password = 3,
        StatusTag = 4,
        Timeout = 5,
        SessionTimeout = 6,
        SecureChannelLifetime = 7,
        WatchdogTime = 8,
        WatchdogTimeout = 9,
        FirstReadMaxAge = 10,
        CallTimeout = 11,
        BrowseMaxNodes = 12,
        CheckItemType = 13,
        SecurityPolicy = 14,
        MessageSecurity = 15,
        TrustList = 16,
        IssuerList = 17,
        AutomaticallyAccept = 18
    }

    /// <summary>
    /// OPC UA header fields run contiguously from 0 to 29, with read settings grouped in 8 to 14
    /// and write settings in 16 to 22.
    /// </summary>
    public enum OpcUaHeaderFields
    {
        Description = 0,
        Connection = 1,
        Status = 2,
        StatusMessage = 3,
        PublishRate = 4,
        Disable = 5,
        RootNode = 6,
        EnableSubscription = 7,
        MaxReadSize = 8,
        SyncReadTrigger = 9,
        AsyncReadTrigger = 10,
        ReadCount = 11,
        ReadStatus = 12,
        ReadStatusMessage = 13,
        ReadMaxAging = 14,
        ReloadTrigger = 15,
        EnableWriteOnChange = 16,
        MaxWriteSize = 17,
        SyncWriteTrigger = 18,
        AsyncWriteTrigger = 19,
        WriteCount = 20,
        WriteStatus = 21,
        WriteStatusMessage = 22,
        RefreshIds = 23,
        Event = 24,
        EnsureCacheSync = 25,
        EnableBitNotation = 26,
        ReadSamplingRate = 27,
        EnableSamplingRate = 28,
        QueueSize = 29
    }

    public enum OpcUaBodyFields
    {
        TagName = 0,
        Item = 1,
        Scan = 2,
        Div = 3,
        Add = 4,
        NodeId = 5
    }

 
}
