/*
 * Loads car setup data from JSON files in the startup folder into the static carsInfo array.
 * GetCarInfo first reads garage.json for a car count and each car's type name. It then opens one
 * "<name>.json" per car to fill that car's function count, sort numbers and custom names. Parsing
 * walks raw tokens: it stops at the first token whose value equals a key and takes the next token
 * as that key's value. CreateList only hands back what GetCarInfo stored, so GetCarInfo must run
 * first.
 */
using System.IO;

using System.Windows.Forms;


using System;

using Newtonsoft.Json;
class CcarsInfo
{
    public string name;
    public int length;
    /// <summary>
    /// Boxed Int16 sort numbers, one per function, in file order.
    /// </summary>
    public ValueType[] function;
    /// <summary>
    /// Reverse map from sort number to the function's position in file order. It is sized 100
    /// whatever length is.
    /// </summary>
    public ValueType[] location_in_list;
    public string[] function_item;
    

    public CcarsInfo()
    {
        length = 0;
    }
}

class CfunctionList
{
    public static CcarsInfo[] carsInfo;
    public static int car_number = 0;


    public static void GetCarInfo()
    {
        //Open the file with jsonreader
        using StreamReader r = new StreamReader(Application.StartupPath + "/files/garage.json");

        JsonTextReader jsonReader = new JsonTextReader(new StringReader(r.ReadToEnd()));
        JsonTextReader jsonReader2;
        if (jsonReader.Read())
        {
            // The scan checks every token value, not only property names, so a string value equal
            // to "FunctionNo" also stops it. If the key is absent, Read returns false at the end
            // of input and the loop breaks.
            while (Convert.ToString(jsonReader.Value) != "FunctionNo")
            {
                if (!jsonReader.Read()) break;
            }

        }
        jsonReader.Read();
        // At end of input Value is null, which Convert.ToInt16 turns into 0, so a missing key
        // leaves no cars.
        car_number = Convert.ToInt16(jsonReader.Value); 
        carsInfo = new CcarsInfo[car_number];
        for (int i = 0; i < car_number; i++)
        {
            carsInfo[i] = new CcarsInfo();
            if (jsonReader.Read())
            {

                while (Convert.ToString(jsonReader.Value) != "CarTypeName")
                {
                    if (!jsonReader.Read()) break;
                }

            }
            jsonReader.Read();
            carsInfo[i].name = Convert.ToString(jsonReader.Value);
        }
        // Second pass: a car's own file can only be opened once its name is known from
        // garage.json.
        for (int i = 0; i < car_number; i++)
        {
            using StreamReader r2 = new StreamReader(Application.StartupPath + "/files/" + carsInfo[i].name+".json");
            jsonReader2 = new JsonTextReader(new StringReader(r2.ReadToEnd()));
            if (jsonReader2.Read())
            {
                while (Convert.ToString(jsonReader2.Value) != "FunctionNo")
                {
                    if (!jsonReader2.Read()) break;
                }

            }
            jsonReader2.Read();
            carsInfo[i].length = Convert.ToInt16(jsonReader2.Value);
            carsInfo[i].function_item = new string[carsInfo[i].length];
            carsInfo[i].function = new ValueType[carsInfo[i].length];
            carsInfo[i].location_in_list = new ValueType[100];
            for (int j = 0; j < carsInfo[i].length; j++)
            {
                if (jsonReader2.Read())
                {
                    while (Convert.ToString(jsonReader2.Value) != "SortNo")
                    {
                        if (!jsonReader2.Read()) break;
                    }

                }
                jsonReader2.Read();
                carsInfo[i].function[j] = Convert.ToInt16(jsonReader2.Value);
                // For example, if the third function (j = 2) has SortNo 5, then
                // location_in_list[5] = 2. Sort numbers must therefore lie in 0..99.
                int k = Convert.ToInt16(jsonReader2.Value);
                carsInfo[i].location_in_list[k] = Convert.ToInt16(j);
                if (jsonReader2.Read())
                {
                    
                    while (Convert.ToString(jsonReader2.Value) != "CustomizeName")
                    {
                        
                        if (!jsonReader2.Read()) break;
                    }

                }
                jsonReader2.Read();
                carsInfo[i].function_item[j] = Convert.ToString(jsonReader2.Value);
            }
            r2.Close();
        }
        r.Close();

    }

    /// <summary>
    /// Returns the stored array itself, so changes made by the caller show up in carsInfo.
    /// </summary>
    public static string[] CreateList(int car)
    {
       
        return carsInfo[car].function_item;
    }
 

        
}
