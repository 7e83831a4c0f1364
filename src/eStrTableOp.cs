/// <summary>
/// String ids of the join-table dialog (title suffix, question, table number with {0}); nothing in
/// the code fixes them, so they are numbered in the order the code uses them.
/// </summary>
public enum eStrTableOp
{
	TitleTableInfo = 0,
	TitleJoinTable,
	MsgTableNumber,
}
