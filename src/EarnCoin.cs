using UnityEngine;

using UnityEngine.UI;

/// <summary>
/// Both fields are set only from the Inspector; nothing in this class assigns them.
/// </summary>
public class EarnCoin : MonoBehaviour
{
    public UnityAdControl unityAdControl; // インスペクター等で再生対象の
                                          // インスタンスを保持しておく

    public Text rewardText;
                                          // EarnCoinオブジェクトに Text コンポーネントを持つ UI
                                          // オブジェクトをアタッチして Inspector から参照を格納しておきます。



    void OnEnable()
    {
    }

    void Update()
    {
    }
}
