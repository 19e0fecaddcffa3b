/*
 * Builds random one-sentence challenge prompts for a party game in three categories: filling the
 * camera image with one or two colors, showing a media item with a given motif on the cover, or
 * showing the biggest or smallest object of a kind. The constructor swaps the German word and
 * sentence arrays for the English ones, and later code reads only the unsuffixed fields. Each read
 * of NewChallenge runs CompileText, which picks a category different from the previous one and
 * stores it for the category property. It then builds the text with <b> tags around the chosen
 * words.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChallengeGenerator : Object
{
    const string GERMAN = "GER";
    const string ENGLISH = "ENG";
    const string COLOR_RACE = "COLOR_RACE";
    const string MEDIA_RACE = "MEDIA_RACE";
    const string COMPARISON = "COMPARISON";
    const int MAX_COLORS = 2;

    List<string> currentColors;
    List<string> currentMediaObjects;
    List<string> currentMediaContent;
    string currentCategory;
    /// <summary>
    /// Index into categories of the last pick. It starts at 0, so the first CompileText call treats
    /// COLOR_RACE as the previous category, and the first challenge is MEDIA_RACE or COMPARISON.
    /// </summary>
    int categoryId;
    string currentLanguage = ENGLISH;

    string[] categories = { COLOR_RACE, MEDIA_RACE, COMPARISON };

    /// <summary>
    /// The last compiled challenge, which NewChallenge returns. CompileText writes it only at its
    /// end, through a local of the same name.
    /// </summary>
    string text = "";

    /// <summary>
    /// Challenge text is built by joining part 0, a bolded choice, then part 1 and a second bolded
    /// choice where a sentence has two parts. Each fragment's ending must therefore lead straight
    /// into the inserted phrase.
    /// </summary>
    string[] colorRaceSentenceParts = { "Du gewinnst einen Punkt, wenn du als erste_r das gesamte Kamerabild mit dieser Farbe füllen kannst: " };
    string[] colorRaceTwoSentenceParts = { "Du gewinnst einen Punkt, wenn du als erste_r jeweils die Hälfte des Kamerabilds mit diesen Farben füllen kannst: " };
    string[] mediaRaceSentenceParts = { "Du gewinnst einen Punkt, wenn du als erste_r ", " zeigen kannst, auf dem folgendes abgebildet ist: " };
    string[] comparisonSentenceParts = { "Du gewinnst einen Punkt, wenn du den ", " Gegenstand folgender Art zeigen kannst: " };

    string[] colorRaceSentenceParts_eng = { "The first one to cover the whole camera window with the following color wins a point: " };
    string[] colorRaceTwoSentenceParts_eng = { "The first one to cover the camera window with half of each of the following colors wins a point: " };
    string[] mediaRaceSentenceParts_eng = { "The first one to present ", " that shows the following on the cover wins a point: " };
    string[] comparisonSentenceParts_eng = { "The first one to present the ", " object of the following kind wins a point: " };

    string[] colors = { "Schwarz", "Grau", "Weiß", "Rot", "Orange", "Gelb", "Grün", "Blau", "Lila", "Pink", "Braun" };
    string[] colors_eng = { "black", "grey", "white", "red", "orange", "yellow", "green", "blue", "purple", "pink", "brown" };

    string[] mediaObjects = { "einen Film (VHS / DVD / BluRay)", "ein Album (CD / Kassette / Schallplatte)", "ein Buch", "ein Spiel (Brett- / Karten- / Videospiel)" };
    string[] mediaObjects_eng = { "a movie (VHS / DVD / BluRay)", "an album (CD / MC / vinyl)", "a book", "a game (board / card / video game)" };

    string[] mediaContents = { "ein Fabelwesen", "eine Stadt", "ein Bein", "eine Hand", "eine Karte", "ein Garten", "ein Gesicht", "eine Frau", "ein Mann", "ein Kopf", "ein Paar", "ein Boot", "ein Raumschiff", "ein Planet", "ein Stern", "eine Brücke", "eine Fahne", "eine Frucht", "ein Fernseher", "ein Computer", "ein Radio", "ein Bett", "ein Haus", "ein Schloss", "ein Spielzeug", "eine Sonne", "eine Blume", "ein Instrument", "ein Baum", "ein Berg", "eine Wiese", "ein Glas", "ein Tier", "ein Roboter", "ein Edelstein", "ein Schiff", "ein Auto", "ein Zug", "ein Flugzeug", "ein Regenbogen","eine Brille","eine Wolke","eine Küste","ein See","ein Fluss","eine Kamera","ein Herz","eine Insel","eine Zeitung" };
    string[] mediaContents_eng = { "a mythical creature", "a city", "a leg", "a hand", "a map", "a garden", "a face", "a woman", "a man", "a head", "a couple", "a boat", "a spaceship", "a planet", "a star", "a bridge", "a flag", "a fruit", "a television set", "a computer", "a radio", "a bed", "a house", "a castle", "a toy", "a sun", "a flower", "an instrument", "a tree", "a mountain", "a meadow", "a glass", "an animal", "a robot", "a gemstone", "a ship", "a car", "a train", "a plane", "a rainbow","a pair of glasses","a cloud","a coast","a lake","a river","a camera","a heart","an island","a newspaper" };

    string[] comparisonObjects = { "ein Buch", "eine Pflanze", "ein Bild", "ein Handtuch", "eine Frucht", "eine Karte", "eine Jacke", "ein Stift", "ein Ball", "eine Uhr", "eine Kerze", "ein Schuh", "ein Schlüssel", "eine Kamera", "eine Tasse", "eine Flasche", "eine Pfanne", "ein Instrument", "eine Münze" };
    string[] comparisonObjects_eng = { "a book", "a plant", "a picture", "a towel", "a fruit", "a map", "a jacket", "a pen", "a ball", "a clock", "a candle", "a shoe", "a key", "a camera", "a cup", "a bottle", "a pan", "an instrument", "a coin" };

    string[] properties = { "größten", "kleinsten" };
    string[] properties_eng = { "biggest", "smallest" };

    public ChallengeGenerator(){
        // The initializer sets currentLanguage to ENGLISH and runs before this body, so the
        // English arrays replace the German ones.
        if (currentLanguage == ENGLISH)
        {
            colors = colors_eng;
            mediaContents = mediaContents_eng;
            mediaObjects = mediaObjects_eng;
            comparisonObjects = comparisonObjects_eng;
            properties = properties_eng;
            colorRaceSentenceParts = colorRaceSentenceParts_eng;
            colorRaceTwoSentenceParts = colorRaceTwoSentenceParts_eng;
            mediaRaceSentenceParts = mediaRaceSentenceParts_eng;
            comparisonSentenceParts = comparisonSentenceParts_eng;
        }
    }

    /// <summary>
    /// Each read produces a new challenge and changes category, so read it once per round and read
    /// category after it.
    /// </summary>
    public string NewChallenge{
        get { 
            CompileText();
            return text; 
        }
    }

    public string category{
        get{ return currentCategory; }
    }

    public string language{
        get{ return currentLanguage; }
    }

    void CompileText(){
        int oldCategoryId = categoryId;
        do
        {
            // Rerolls until the index differs from the previous one, so two consecutive challenges
            // never share a category. For example, Random.value 0.6 gives floor(1.8) = 1, which is
            // MEDIA_RACE.
            categoryId = Mathf.FloorToInt(Random.value * categories.Length);
        }
        while (oldCategoryId == categoryId);
        currentCategory = categories[categoryId];

        string text = "";
        if (categories[categoryId] == COLOR_RACE){
            // Gives 1 for values below 0.5 and 2 otherwise. One color selects the whole-image
            // sentence, and two colors select the half-and-half sentence.
            int numColors = Mathf.FloorToInt(Random.value * 2) + 1;
            int oldIndex;
            int newIndex = Mathf.FloorToInt(Random.value * colors.Length);
            string colorMessage = "";
            for (int i = 0; i < numColors; i++)
            {
                if (i != 0){
                    colorMessage += ", ";
                    // The second color is rerolled until it differs from the first, so a two-color
                    // prompt names two distinct colors, e.g. "<b>red</b>, <b>blue</b>".
                    oldIndex = newIndex;
                    do{
                        newIndex = Mathf.FloorToInt(Random.value * colors.Length);
                    }
                    while (oldIndex == newIndex);
                }

                colorMessage += "<b>" + colors[newIndex] + "</b>";
            }
            if (numColors == 1)
            {
                text = colorRaceSentenceParts[0] + colorMessage;
            }
            else
            {
                text = colorRaceTwoSentenceParts[0] + colorMessage;
            }
        }
        else if (categories[categoryId] == MEDIA_RACE){
            // Medium and motif are drawn independently, so any medium can pair with any motif.
            int mediaType = Mathf.FloorToInt(Random.value * mediaObjects.Length);
            int mediaSubject = Mathf.FloorToInt(Random.value * mediaContents.Length);
            text = mediaRaceSentenceParts[0] + "<b>" + mediaObjects[mediaType] + "</b>" + mediaRaceSentenceParts[1] + "<b>" + mediaContents[mediaSubject] + "</b>";
        }
        else if (categories[categoryId] == COMPARISON)
        {
            int obj = Mathf.FloorToInt(Random.value * comparisonObjects.Length);
            int property = Mathf.FloorToInt(Random.value * properties.Length);
            text = comparisonSentenceParts [0] + "<b>" + properties[property] + "</b>" + comparisonSentenceParts [1] + "<b>" + comparisonObjects[obj] + "</b>";
        }
        // Copies the local result into the field that NewChallenge returns. Without this line the
        // getter would return the previous text.
        this.text = text;
    }

}
