/// <summary>
/// One entry of a ranking (IRanking).
/// </summary>
public class RankingVO {
}
