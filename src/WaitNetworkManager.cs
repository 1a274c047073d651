/// <summary>
/// Holds whether the waiting indicator shows. The request side shows it when a request goes out;
/// the replies that end the wait hide it.
/// </summary>
public class WaitNetworkManager
{
	private static WaitNetworkManager _instance = null;
	public static WaitNetworkManager Get
	{
		get
		{
			if(_instance == null) {
				_instance = new WaitNetworkManager();
			}
			return _instance;
		}
	}

	public bool IsShow;

	public void Hide ()
	{
		IsShow = false;
	}
}
