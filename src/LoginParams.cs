// The e-mail account a login uses instead of the device login (InitGame(loginParams)).
public class LoginParams
{
	public string Email;
	public string Password;

	public LoginParams(string email, string password)
	{
		Email = email;
		Password = password;
	}
}
