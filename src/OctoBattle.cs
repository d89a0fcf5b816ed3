/*
 * Runs a note-guessing minigame. Show picks a hidden sequence of distinct notes, opens the carrot
 * choice menu and resets the attempt history. The menu then sends each choice to RegisterInput.
 * Every new note is played, shown as a flying note and added to the current history row. When the
 * row is full, the guess is scored and Summarize shows the result. A full match plays the sequence
 * back and wins. Otherwise the octopus attacks and input opens again for a new row, until
 * MAX_ATTEMPTS failed rows end in a loss.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OctoBattle : MonoBehaviour, CarrotMinigameMenu.ButtonPressRegisterer
{
    public const int MAX_ATTEMPTS = 5;
    int attemptCounter = 0;

    public GameObject historyLog;
    public GameObject noteUIPrefab;
    public AudioClip[] notes;
    public Color[] colorCodes;
    public GameObject notePrefab;
    public GameObject resultPrefab;

    public AudioClip success;
    public AudioClip tentacleHit;

    Util.VoidCallback OnWin;
    Util.VoidCallback OnLoss;

    public Octopus octopus;

    public Sprite[] noteVariations;
    public Sprite[] noteOutlines;

    public AudioClip wrongBeep;
    public AudioClip wrongNoteSound;

    /// <summary>
    /// Indices into notes, colorCodes, noteVariations and noteOutlines. Show fills the sequence
    /// from a shuffled pool of 0 to 3, so its length cannot exceed four.
    /// </summary>
    public int[] sequence = new int[3];

    /// <summary>
    /// Holds no repeats, because RegisterInput ignores any note the list already contains.
    /// </summary>
    public List<int> playerSequence = new List<int>();

    enum Status
    {
        READING_INPUT = 0,
        CHECKING_INPUT,
        DONE,
        SUSPENDED
    }

    Status status;

    public void CancelInput()
    {

    }

    /// <summary>
    /// Column of the next note within the current row; AllowInput resets it to 0.
    /// </summary>
    int noteIdx;

    int wrongNote;
    int wrongPosition;
    int correctNotePositions;

    /// <summary>
    /// Layout in pixels: each note moves one column right and each attempt moves one row down. For
    /// example, the third note (noteIdx 2) of the second attempt (attemptCounter 1) sits at (40 +
    /// 60, -30 - 36) = (100, -66).
    /// </summary>
    const float NOTE_X_DISTANCE = 30;
    const float NOTE_Y_DISTANCE = 36;

    const float BASE_X = 40;
    const float BASE_Y = -30;

    const float LAST_NOTE_PLAYED_INTERVAL = 0.31f;

    public void RegisterInput(int num)
    {
        if (status == Status.READING_INPUT)
            if (!playerSequence.Contains(num))
            {
                playerSequence.Add(num);
                // This channel is stopped with a 0.1 s fade after 0.62 s.
                var chan = MusicHandler.currentHandler.PlayAudio(notes[num], 1, 1, 1, false, false, true, true, LAST_NOTE_PLAYED_INTERVAL+.04f);

                DOTween.Sequence().AppendInterval(LAST_NOTE_PLAYED_INTERVAL+.31f).AppendCallback(() =>
                {
                    MusicHandler.currentHandler.StopChannel(chan, .1f);
                });

                // Starts 263 px to the right of the choice menu's screen position, plus BASE_X.
                // The next line then sets z to 0.
                var flyingNote = IxnenexPoolManager.Create(notePrefab, Camera.main.ScreenToWorldPoint(CarrotMinigameMenu.carrotMenu.choiceMenu.transform.position + new Vector3(263, 0)) + new Vector3(BASE_X, 0), Quaternion.identity);
                flyingNote.GetComponent<FlyingNote>().Init(colorCodes[num], num);
                flyingNote.transform.position = new Vector3(flyingNote.transform.position.x, flyingNote.transform.position.y, 0);
                var obj = IxnenexPoolManager.Create(noteUIPrefab, Vector3.zero, Quaternion.identity);
                obj.transform.SetParent(historyLog.transform);
                obj.GetComponent<Image>().sprite = noteOutlines[num];
                // Index 0 of GetComponentsInChildren is this object's own Image, so index 1 is the
                // first child Image, which shows the coloured note inside the outline. Both images
                // are drawn at double their sprite size.
                obj.GetComponentsInChildren<Image>()[1].sprite = noteVariations[num];

                obj.GetComponentsInChildren<Image>()[1].rectTransform.sizeDelta = noteVariations[num].rect.size * 2;
                obj.GetComponentsInChildren<Image>()[1].color = colorCodes[num];
                var trans = obj.transform as RectTransform;
                trans.anchoredPosition = new Vector2(BASE_X + noteIdx * NOTE_X_DISTANCE, BASE_Y - (NOTE_Y_DISTANCE * attemptCounter));
                trans.localScale = Vector3.one;
                trans.sizeDelta = noteOutlines[num].rect.size * 2;
                noteIdx++;

                if (playerSequence.Count == sequence.Length)
                {
                    // Blocks further input while the guess is scored. AllowInput is the only place
                    // that sets reading again.
                    status = Status.CHECKING_INPUT;

                    wrongNote = 0;
                    wrongPosition = 0;
                    correctNotePositions = 0;
                    // Example: sequence [2,0,3] and guess [2,3,1] give 2 in the right place
                    // (correct), 0 not in the guess (wrongNote) and 3 elsewhere in the guess
                    // (wrongPosition), so the result is 1,1,1. Since both lists hold distinct
                    // notes, each hidden note is counted exactly once.
                    for (int i = 0; i < sequence.Length; i++)
                    {
                        if (playerSequence[i] == sequence[i])
                            correctNotePositions++;
                        else if (playerSequence.Contains(sequence[i]))
                            wrongPosition++;
                        else
                            wrongNote++;
                    }

                    Summarize();
                }
            }
    }

    void Summarize()
    {
        var result = IxnenexPoolManager.Create(resultPrefab, Vector3.zero, Quaternion.identity);
        result.transform.SetParent(historyLog.transform);
        var trans = result.transform as RectTransform;
        trans.localScale = Vector3.one;
        result.GetComponent<MusicResultDisplay>().Init(correctNotePositions, wrongPosition, wrongNote);
        // Placed 25 px past the column after the last note, so the result comes right after the
        // row's notes.
        trans.anchoredPosition = new Vector2(BASE_X + 25 + noteIdx * NOTE_X_DISTANCE, BASE_Y - (NOTE_Y_DISTANCE * attemptCounter));

        CarrotMinigameMenu.carrotMenu.DisableInput();

        Sequence animationSequence = DOTween.Sequence();

        // A win plays the sequence three times, with notes 0.4 s apart and an extra 0.25 s between
        // rounds. nIdx is copied on each pass so every callback keeps its own note.
        if(correctNotePositions == sequence.Length)
        {
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < sequence.Length; j++)
                {
                    var nIdx = sequence[j];
                    animationSequence.AppendInterval(0.4f).AppendCallback(() =>
                    {
                        var chan = MusicHandler.currentHandler.PlayAudio(notes[nIdx], 1, 1, 1, false, false, false, true, .1f);

                        DOTween.Sequence().AppendInterval(0.4f).AppendCallback(() =>
                        {
                            MusicHandler.currentHandler.StopChannel(chan, .1f);
                        });

                        var flyingNote = IxnenexPoolManager.Create(notePrefab, Camera.main.ScreenToWorldPoint(CarrotMinigameMenu.carrotMenu.choiceMenu.transform.position + new Vector3(263, 0)) + new Vector3(BASE_X, 0), Quaternion.identity);
                        flyingNote.GetComponent<FlyingNote>().Init(colorCodes[nIdx], nIdx);
                        flyingNote.transform.position = new Vector3(flyingNote.transform.position.x, flyingNote.transform.position.y, 0);
                    });
                }

                if (i != 2)
                    animationSequence.AppendInterval(0.25f);
            }
        }

        // A wrong guess reaches this 1.5 s pause straight away, with no playback before it.
        animationSequence.AppendInterval(1.5f).OnComplete(() =>
        {
            // Counted before checking. With MAX_ATTEMPTS 5, the fifth failed row makes the counter
            // 5, which is not below 5, so that row loses. The octopus receives the zero-based
            // index of the row that just failed.
            attemptCounter++;

            if (correctNotePositions == sequence.Length)
            {
                MusicHandler.currentHandler.PlayAudio(success, 1, 1, 1, true, false, false, false, 0.1f);
                OnWin();
                Hide();
            }
            else if(attemptCounter < MAX_ATTEMPTS)
            {
                MusicHandler.currentHandler.PlayAudio(tentacleHit, 1, 1, 1, true, false, false, false, 0.1f);
                octopus.Attack(attemptCounter - 1, AllowInput);
            }
            else
            {
                MusicHandler.currentHandler.PlayAudio(wrongBeep, 1, 1, 1, true, false, false, false, 0.1f);
                OnLoss();
                Hide();
            }
        });
    }

    public void Show(Util.VoidCallback winCallback, Util.VoidCallback lossCallback)
    {
        this.gameObject.SetActive(true);

        OnWin = winCallback;
        OnLoss = lossCallback;

        // Shuffling 0 to 3 and taking the first entries makes the hidden notes distinct, which the
        // scoring loop relies on.
        List<int> sequencePool = new List<int>();
        for (int i = 0; i < 4; i++)
        {
            sequencePool.Add(i);
        }
        Util.ShuffleList(ref sequencePool);

        for (int i = 0; i < sequence.Length; i++)
        {
            sequence[i] = sequencePool[i];
        }

        // Clears the history of earlier games and starts again on the first try.
        attemptCounter = 0;
        Util.ReturnAllChildren(historyLog.transform);
        CarrotMinigameMenu.carrotMenu.Show(colorCodes, this);
        // Opens the first row, starting at column 0 with an empty guess.
        AllowInput();
    }

    void Hide()
    {
        CarrotMinigameMenu.carrotMenu.Hide();
        this.gameObject.SetActive(false);
    }

    void AllowInput()
    {
        // Clearing noteIdx and playerSequence starts a new row. attemptCounter, which Summarize
        // increments, has already moved the row down.
        status = Status.READING_INPUT;
        noteIdx = 0;
        playerSequence.Clear();
        CarrotMinigameMenu.carrotMenu.EnableInput();
    }

    void Update()
    {

    }
}
