/// <summary>
/// Outcome of a server request, handed to its callback: whether it worked, and the answer's data
/// or the error text.
/// </summary>
public class RequestResult
{
    public bool request_state;
    public string request_data;

    public RequestResult()
    {
    }

    public RequestResult(bool state, string data)
    {
        request_state = state;
        request_data = data;
    }
}
