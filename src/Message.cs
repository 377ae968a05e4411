/// <summary>
/// A mail message as the conversation view shows it; -1 ids mark a preview built from a list row.
/// Server JSON: {"id": int, "senderId": int, "sender": string, "body": string, "timestamp": string}.
/// </summary>
public class Message
{
	public string Sender { get; private set; }
	public string Body { get; private set; }
	public string Timestamp { get; private set; }
	public int Id { get; private set; }
	public int SenderId { get; private set; }

	public Message(string sender, string body, string timestamp, int id, int senderId)
	{
		Sender = sender;
		Body = body;
		Timestamp = timestamp;
		Id = id;
		SenderId = senderId;
	}
}
