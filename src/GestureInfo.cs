/*
 * Pairs a gesture's data string with its list of direction codes.
 */
using System.Collections.Generic;

public class GestureInfo {

	public GestureInfo ( string datas, List<int> moves ) {
		Datas = datas;
		Moves = moves;
	}

	public string Datas { get; set; }

	public List<int> Moves { get; set; }
}
