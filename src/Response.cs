using SimpleJson;

// The answer to one server request: the reply's code (200 = success, 500 = failed or no connection)
// and its message (an object; errors carry their text under "errorMessage").
public class Response
{
	public int Code;
	public JSONNode Message = new JSONClass();
}
