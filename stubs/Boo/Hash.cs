// Stand-in for the Boo runtime's Hash (not available here): a plain Hashtable.
namespace Boo.Lang
{
	public class Hash : System.Collections.Hashtable {}
}
