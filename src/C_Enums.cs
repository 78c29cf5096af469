/*
 * Holds four nested enums, Type, Scene6, Shop and Language, used as labels by other scripts, such
 * as the type and element fields of InpImage. Values follow declaration order from 0, as the
 * trailing comments show, so inserting or reordering entries shifts the numbers of later values.
 */
using UnityEngine;

/// <summary>
/// Enum element to bd scene
/// </summary>
public class C_Enums : MonoBehaviour
{
    public enum Type
    {
        bambuk, //0
        listok, //1
        doski,  //2
        krisha,  //3
        none, //4
    }

    public enum Scene6
    {
        kaska,          //0
        masterok,       //1
        pesok,          //2
        cement,         //3
        water,          //4
        beton,          //5
        kirpich,        //6
        masterok2,      //7
        krilco,         //8
        dveri,          //9
        rama,           //10
        truba,          //11
        krisha,         //12
        kistochka,      //13
        none,           //14
    }


    public enum Shop
    {
        dimar,          //0
        sheben,         //1
        water,          //2
        window,         //3
        pesok,          //4
        kaska,          //5
        door,           //6
        kirpich,        //7
        kraska,          //8
        masterok,      //9
        need,     //10
        none,           //11
    }

    /// <summary>
    /// Unlike the other three, Language has no none entry.
    /// </summary>
    public enum Language
    {
        EN, //0
        SP, //1
        FR, //2
        GE, //3
        ID, //4
        IT, //5
        PL, //6
        PT, //7
        RU  //8
    }
}
