/*
 * A card betting game paid in blue essence. StartGame takes the bet, after which FixedUpdate and
 * Wait swap the shown card every speed seconds. StopGame freezes the card, and testCor applies its
 * result to currentBet, which CashOut then pays out. Update derives the visible UI from isPlaying,
 * ischangingCards and currentBet, and ends the round whenever currentBet is zero or less, so
 * losing on red and cashing out both return to the bet screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TFMinigame : MonoBehaviour
{
    public Texture2D[] cardImages;
    public RawImage image;
    public float speed;
    public float currentBet;
    public bool isPlaying;
    public bool cardIsChanged;
    public bool ischangingCards;
    public bool isBeted;

    public List<int> test;

    [Header("TUKA")]
    public List<int> test1;

	[Header("RANDOM NUMBER")]
    public int rnum;

	[Header("LOGIC")]
	public GameObject winingsGO;
    public GameObject betGO;
    public GameObject cardsImage;
    public InputField betAmountIF;
    public Text winingsText;

    public Button startGameBtn;
    public Button stopGameBtn;
    public Button cashOutBtn;
    public GameObject tutorialPanelGO;
    void Update()
    {
        if (betGO.activeInHierarchy)
        {
            // Runs while the bet screen shows. Text that does not parse sets currentBet to 0,
            // which the check further down turns into not playing.
            float.TryParse(betAmountIF.text, out currentBet);
        }
        if (winingsGO.activeInHierarchy)
        {
            // "#,#0" groups thousands and drops decimals, so 1500 shows as "1,500" in a culture
            // using commas.
            winingsText.text = currentBet.ToString("#,#0");
        }


        if (isPlaying == false)
        {
            betGO.SetActive(true);
            winingsGO.SetActive(false);
            cardsImage.SetActive(false);

        }

        if (isPlaying == true)
        {
            winingsGO.SetActive(true);
            betGO.SetActive(false);
            cardsImage.SetActive(true);
        }
        //Buttons
       if(isPlaying == true && ischangingCards == true)  //bet PLACED
        {
            startGameBtn.gameObject.SetActive(false);
        }
       else
        {
            startGameBtn.gameObject.SetActive(true);
        }

        if(isPlaying == true && ischangingCards == false)   //Stop Cliked
        {
            stopGameBtn.gameObject.SetActive(false);
        }
       else if(isPlaying == false && ischangingCards == false)  //Lose OR Cliked cash out
        {
            stopGameBtn.gameObject.SetActive(false);
        }
        else if (isPlaying == true && ischangingCards == true)
        {
            stopGameBtn.gameObject.SetActive(true);
        }

       // A zero bet clears isBeted, so the next StartGame charges a new bet instead of resuming
       // with the current one.
       if(currentBet <= 0)
        {
            isPlaying = false;
            isBeted = false;
        }

        if(currentBet > 0 && isPlaying == true && ischangingCards == false)
        {
            cashOutBtn.gameObject.SetActive(true);
        }
        else
        {
            cashOutBtn.gameObject.SetActive(false);
        }
       
    }

    void FixedUpdate()
    {
        // Wait sets cardIsChanged at its start and clears it at its end, so only one wait runs at
        // a time instead of one per physics step.
        if(isPlaying == true && cardIsChanged == false && ischangingCards == true)
        {
            StartCoroutine(Wait());
        }
    }

    IEnumerator Wait()
    {
        cardIsChanged = true;

        yield return new WaitForSeconds(speed);

        // A stop while waiting keeps the card it stopped on.
        if (ischangingCards)
        {
            ChangeImage();
        }
        cardIsChanged = false;
    }

    void ChangeImage()
    {
        // Each loop rerolls only while rnum is the index paired with the card now shown: 0 with
        // blue, 1 with red, 2 with yellow. An rnum that already differs is kept, and
        // Random.Range(0, 3) yields 0, 1 or 2.
        while (image.texture.name == "blue card" && rnum == 0)
        {
            rnum = Random.Range(0, 3);
        }

        while (image.texture.name == "red card" && rnum == 1)
        {
            rnum = Random.Range(0, 3);
        }

        while (image.texture.name == "yellow card" && rnum == 2)
        {
            rnum = Random.Range(0, 3);
        }
        image.texture = cardImages[rnum];
    }

    void ReloadArray()
    {
        test1.AddRange(test);
    }

    public void StartGame()
    {
        if(isBeted == false)
        {
            if (currentBet > 0 && Currency.blueEssence >= currentBet)
            {
                // The cast truncates, so a bet of 12.5 costs 12. Once isBeted is set, later calls
                // resume without charging, so the current bet can be played again after a stop.
                Currency.blueEssence -= (int)currentBet;
                isBeted = true;
                isPlaying = true;
                ischangingCards = true;
            }
        }
        else
        {
            isPlaying = true;
            ischangingCards = true;
        }
       

    }

    public void StopGame()
    {
        ischangingCards = false;

        StartCoroutine(testCor());

        switch (rnum)
        {
            case 0:

                break;
            case 1:
                
                break;
            case 2:

                break;
        }
    }

    public IEnumerator testCor()
    {

        // A bet of 75 becomes 150 on blue, Mathf.Ceil(37.5) = 38 on yellow, and 0 on red. Any
        // other texture name leaves it unchanged.
        yield return new WaitForSeconds(0.2f);
        Debug.Log(image.texture.name);
        switch (image.texture.name)
        {
            case "blue card":
                currentBet *= 2;
                break;
            case "yellow card":
                currentBet = Mathf.Ceil(currentBet * 0.5f);
                break;
            case "red card":
                currentBet = 0;
                break;


        }
        Debug.Log(currentBet);

    }



    public void CashOut()
    {
        // Setting currentBet to 0 makes Update end the round on the next frame.
        Currency.blueEssence += (int)currentBet;
        currentBet = 0;
    }

    public void OpenPanel()
    {
        tutorialPanelGO.SetActive(true);
    }

    public void ClosePanel()
    {
        tutorialPanelGO.SetActive(false);
    }

    public void ToMainMenu()
    {
        SceneManager.LoadScene("Main");
    }
}
