/*
 * Reads a world's settings from the text asset World/<name> under Resources, caches the result per
 * name, and applies its suit theme on every request. The header before [SETTINGS] holds tagged
 * values, each found by splitting on its tag; the part after it lists cells with a type name.
 * GetLandType then answers a cell's type from the cached settings.
 */
using UnityEngine;
using System.Collections.Generic;

public class WorldSetts
{
    public string name;
    public CellCoords size;
    public CellCoords startCell;
    public int landValue;
    public SuitsManager.SuitTheme suitTheme;

    public Dictionary<CellCoords, string> landTypes = new Dictionary<CellCoords, string>();
    public List<MapCellType> avaibleTypes = new List<MapCellType>();
    public List<MapCellType> waterTypes = new List<MapCellType>();
}

public class WorldParse : MonoBehaviour
{
    public static WorldParse _WP;
    public Dictionary<string, WorldSetts> worldsSetts = new Dictionary<string, WorldSetts>();

    void Awake()
    {
        _WP = this;
    }

    void Start ()
    {
	
	}

    /// <summary>
    /// Parses the file only on the first request for a name; later calls reuse the cache but still
    /// set the theme.
    /// </summary>
    public WorldSetts LoadWorldSetts(string name)
    {
        if (!worldsSetts.ContainsKey(name))
        {
            worldsSetts.Add(name, LoadSetts(name));
        }

        WorldSetts setts = GetWorldSetts(name);
        SuitsManager._SM.SetCurrentTheme(setts.suitTheme);

        return setts;
    }

    

    WorldSetts LoadSetts(string name)
    {
        WorldSetts setts = new WorldSetts();
        setts.name = name;
        TextAsset levelFile = (TextAsset)Resources.Load("World/" + name);
        string valsDelim = "[SETTINGS]";
        // vals[0] is the header, and vals[1], if present, is the cell list.
        string[] vals = levelFile.text.Split(new string[] { valsDelim }, System.StringSplitOptions.RemoveEmptyEntries);



        // Size and start cell are two integers joined by "-": "20-15" gives x 20 and y 15.
        string size = GetStringValue(vals[0], "[SIZE]");
        string[] sizeVals = GetValsByDelimiter(size, "-");
        setts.size.x = int.Parse(sizeVals[0]);
        setts.size.y = int.Parse(sizeVals[1]);

        string startCell = GetStringValue(vals[0], "[STARTCELL]");
        string[] startCellVals = GetValsByDelimiter(startCell, "-");
        setts.startCell = new CellCoords(int.Parse(startCellVals[0]), int.Parse(startCellVals[1]));

        string landVal = GetStringValue(vals[0], "[LANDVAL]");
        setts.landValue = int.Parse(landVal);

        string avaibleLands = GetStringValue(vals[0], "[LANDS]");
        // Type lists are comma-separated enum numbers: "1,2" gives MOON and ICE.
        string[] avaibleLandsVals = GetValsByDelimiter(avaibleLands, ",");
        foreach (string val in avaibleLandsVals)
        {
            setts.avaibleTypes.Add((MapCellType)(int.Parse(val)));
        }

        string forbinnedWaterLands = GetStringValue(vals[0], "[WATER]");
        string[] forbinnedWaterLandsVals = GetValsByDelimiter(forbinnedWaterLands, ",");
        foreach (string val in forbinnedWaterLandsVals)
        {
            setts.waterTypes.Add((MapCellType)(int.Parse(val)));
        }

        // The theme is optional; when it is absent, the field keeps its default value.
        if (vals[0].Contains("[SUITTHEME]"))
        {
            string suitTheme = GetStringValue(vals[0], "[SUITTHEME]");         
            setts.suitTheme = (SuitsManager.SuitTheme)(System.Enum.Parse(typeof(SuitsManager.SuitTheme), suitTheme));
        }

        if (vals.Length > 1)
        {
            valsDelim = "[]";
            // Entries are split on "[]" and each entry on "/": "3.4/ICE" gives coords (3,4) and
            // the type name ICE. A repeated coordinate makes Dictionary.Add throw.
            string[] cellsVals = vals[1].Split(new string[] { valsDelim }, System.StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < cellsVals.Length; i++)
            {
                valsDelim = "/";
                string[] cellVals = cellsVals[i].Split(new string[] { valsDelim }, System.StringSplitOptions.RemoveEmptyEntries);

                //0 : AxB / name : type
                valsDelim = ".";
                string[] cellCoordsVal = cellVals[0].Split(new string[] { valsDelim }, System.StringSplitOptions.RemoveEmptyEntries);

                int coordX = int.Parse(cellCoordsVal[0]);
                int coordY = int.Parse(cellCoordsVal[1]);

                CellCoords coords = new CellCoords(coordX, coordY);

                setts.landTypes.Add(coords, cellVals[1]);
            }
        }   
             

        return setts;
    }   

    public MapCellType GetLandType(CellCoords coords, string name)
    { 
        // A world not yet loaded through LoadWorldSetts also yields CLEAR.
        if (worldsSetts.ContainsKey(name))
        {
            if (worldsSetts[name].landTypes.ContainsKey(coords))
            {
                return StringToMapCellType(worldsSetts[name].landTypes[coords]);
            }
        }
        // Cells with no entry are CLEAR.
        return MapCellType.CLEAR;
    }

    /// <summary>
    /// Enum.Parse is case-sensitive and throws on a name that is not in MapCellType.
    /// </summary>
    MapCellType StringToMapCellType(string s)
    {
        return (MapCellType)(System.Enum.Parse(typeof(MapCellType), s));
    }
    
    /// <summary>
    /// Throws KeyNotFoundException for a name not yet loaded.
    /// </summary>
    public WorldSetts GetWorldSetts(string name)
    {        
        return worldsSetts[name];
    }

    /// <summary>
    /// Returns the second non-empty piece after splitting on the tag: "a[SIZE]20-15[SIZE]b" gives
    /// "20-15". If the tag starts the text, the leading empty piece is dropped, and the piece after
    /// the second tag is returned instead.
    /// </summary>
    string GetStringValue(string text, string valueCode)
    {
        string[] splitted = text.Split(new string[] { valueCode }, System.StringSplitOptions.RemoveEmptyEntries);

        return splitted[1];
    }

    string[] GetValsByDelimiter(string text, string del)
    {
        return text.Split(new string[] { del }, System.StringSplitOptions.RemoveEmptyEntries);
    }
}
