using VallaFen.Core;

namespace VallaFen.Database
{
	public partial class IDDatabase
	{
		/// <summary>
		/// The person the card with this code is assigned to (the first one found), or null.
		/// </summary>
		public IDPerson FindIDPerson(IDCardCode code)
		{
			IDPersonCollection persons = FindIDPerson(code.ToString());
			return persons.Count > 0 ? persons[0] : null;
		}
	}
}
