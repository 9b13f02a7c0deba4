/// <summary>
/// マップに置かれるオブジェクト(アイテム、コイン、敵、距離看板)。MoveObjectから呼ばれる
/// </summary>
public interface MapObjectInterface
{
	void OnInit();
	void OnInvisible();
}
