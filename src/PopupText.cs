using UnityEngine;
using TMPro;

public class PopupText : MonoBehaviour
{
    public int rewardNum;
    public TextMeshProUGUI rewardNumText;

    // Start is called before the first frame update
    void Start()
    {
        // The sprite tag index refers to the TextMesh Pro sprite asset in use.
        rewardNumText.text = "<sprite=4> " + rewardNum.ToString();
    }

    public void DestroyAfterAnimation()
    {
        Destroy(gameObject);
    }
}
