// Replacement for the UnityScript and Boo runtime (not the real one): only the calls that src/ makes.
using System.Collections;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string p_texte, int p_nombre)
		{
			return p_texte + p_nombre;
		}
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static int parseInt(string p_texte)
		{
			return int.Parse(p_texte);
		}

		public static int parseInt(float p_nombre)
		{
			return (int)p_nombre;
		}
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object p_objet)
		{
			return ((IEnumerable)p_objet).GetEnumerator();
		}

		// UnityScript writes a changed value type back into its collection; the children here are references.
		public static void Update(IEnumerator p_enumerateur, object p_valeur)
		{
		}
	}
}
