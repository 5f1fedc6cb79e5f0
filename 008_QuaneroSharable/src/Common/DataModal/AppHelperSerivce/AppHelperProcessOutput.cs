namespace Quanero.Sharable.Common.DataModal.AppHelperSerivce;

/// <summary>
/// One JSON line the helper process writes to its output: the notification type and its data.
/// </summary>
public class AppHelperProcessOutput
{
    public string Type { get; set; }
    public string Data { get; set; }
}

/// <summary>
/// Content of the ForwardMessage a helper notification is routed in.
/// </summary>
public class AppHelperProcessRequest
{
    public AppHelperProcessRequest(string data)
    {
        Data = data;
    }

    public string Data { get; }
}
