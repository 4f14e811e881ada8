// Stand-in for the sign-in service's state: sign-in itself is not rebuilt, so no one is signed in.
public class GSConfig
{
	public static bool isSignG;
}
