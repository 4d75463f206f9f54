/*
 * Parses a JSON object, takes the array under jsonKey, and converts each element's string value
 * with parser, keeping the array's order.
 */
using System;
using Boomlagoon.JSON;

public class JsonUtil
{
    public static T[] JsonStringToArray<T>(string jsonString, string jsonKey, Func<string ,T> parser)
    {
        JSONObject jsonObject = JSONObject.Parse(jsonString);
        JSONArray jsonArray = jsonObject.GetArray(jsonKey);
        T[] resultArray = new T[jsonArray.Length];
        for (int i = 0; i < jsonArray.Length; i++)
        {
            resultArray[i] = parser(jsonArray[i].Str);
        }

        return resultArray;
    }

}
