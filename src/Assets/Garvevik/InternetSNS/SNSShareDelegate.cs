namespace Garvevik
{
	// 画像の書き出しを待ってから実行する共有処理
	public delegate void SNSShareDelegate();
}
