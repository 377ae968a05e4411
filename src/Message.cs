/// <summary>
/// A mail message as the conversation view shows it. Nothing reads its ids (-1 for a preview built from
/// a list row), so they are not kept.
/// </summary>
public class Message
{
	public string Sender { get; private set; }
	public string Body { get; private set; }
	public string Timestamp { get; private set; }

	public Message(string sender, string body, string timestamp, int id, int senderId)
	{
		Sender = sender;
		Body = body;
		Timestamp = timestamp;
	}
}
