namespace Google2u
{
	// One row of a sheet: its cells as text, by column index or column name.
	public interface IGoogle2uRow
	{
		int Length { get; }
		string this[int i] { get; }
		string GetStringDataByIndex(int index);
		string GetStringData(string colID);
	}

	// A sheet: a row by its row name.
	public interface IGoogle2uDB
	{
		IGoogle2uRow GetGenRow(string in_RowString);
	}
}
