/*
 * A persistent singleton that loads the mst_Carry CSV into static tables on its first Awake and
 * offers a static formatter for money amounts.
 */
using UnityEngine;

public class Carry : MonoBehaviour
{
    public static Carry Instance {
        get {
            return instance;
        }
        set {}
        }

    /// <summary>
    /// Holds four rows. LoadCsv skips the header line, so CSV line i fills index i-1, with its
    /// first cell parsed as a number and its second kept as text.
    /// </summary>
    static long[] num = new long[4];
    static string[] lb = new string[4];
    static Carry instance = null;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
            LoadCsv();
        }
        else
        {
            DestroyImmediate(this);
        }
    }
    

    // doc du lieu tu file mst_Carry
    void LoadCsv()
    {
        TextAsset csv = Resources.Load("mst_Carry") as TextAsset;
        string[] lines = csv.text.Split("\n"[0]);

        string[] cells;

        for (int i = 1; i < lines.Length; i++)
        {
            cells = lines[i].Split(","[0]) ;
            num[i - 1] = long.Parse(cells[0]);
            lb[i - 1] = cells[1];
        }
    }

    void Start()
    {
        
    }

    // ham co tac dung doi tien da truyen vao
    public static string Convert(long x)
    {
        // Formats with group separators and no decimals; for example, 1234567 gives "1,234,567 K"
        // under a culture that uses commas.
        string text = string.Format("{0:N0} K", x);
        return text;
    }
}
