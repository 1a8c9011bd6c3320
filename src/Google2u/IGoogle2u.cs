namespace Google2u
{
	// One row of a sheet (the tables hand their rows out as this type).
	public interface IGoogle2uRow
	{
	}

	// A sheet.
	public interface IGoogle2uDB
	{
	}
}
