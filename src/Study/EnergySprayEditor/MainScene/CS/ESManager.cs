/*
 * Turns JSON sequences of point pairs into a fixed number of evenly spaced samples. The JSON comes
 * from the Resources path EnergySprayData/<id> or from a JObject passed in, and both constructors
 * then call init. init splits totalCount samples across the sequences in proportion to their
 * lengths. Each Next call returns one sample and advances the shared position, moving on through
 * NextSequence and setting inEnd after the last sequence.
 */
using UnityEngine;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class ESManager
{
    public string id;
    public JObject jo_root;

    public int currentSeqIdx;
    public int currentIdxInSeq;

    public int totalCount;
    public float totalLength;

    public float currentSeqLength;
    public float currentExtraPos;
    public int currentSeqAlreadySetPoint;
    public float stepLength;

    public JObject currentSequence;

    public bool inEnd;

    public ESManager(string id, int totalCount)
    {
        this.id = id;

        TextAsset rJson = Resources.Load<TextAsset>("EnergySprayData/" + id);

        jo_root = JsonConvert.DeserializeObject<JObject>(rJson.text);
        Resources.UnloadAsset(rJson);
        this.totalCount = totalCount;

        init();
    }

    public ESManager(JObject jo, int totalCount)
    {
        jo_root = jo;
        this.totalCount = totalCount;
        init();
    }

    public void init()
    {
        inEnd = false;


        // Example: length 10, totalCount 100 and sequence lengths 3, 3, 4 give floors 30 and 30.
        // The last sequence takes the remainder 40, so the counts sum to totalCount despite
        // rounding.
        totalLength = jo_root["length"].Value<float>();
        stepLength = totalLength / totalCount;

        JArray joarr = (JArray)jo_root["sequences"];

        int countTracked = 0;
        for (int i = 0; i < joarr.Count; i++)
        {
            JObject jo = (JObject)joarr[i];
            float seglength = jo["length"].Value<float>();
            int _scount = Mathf.FloorToInt(totalCount * seglength / (totalLength));
            if (i == joarr.Count - 1)
            {
                _scount = totalCount - countTracked;
            }

            // JObject.Add throws on a key that already exists, so init can run only once per root
            // object.
            jo.Add("step_count", _scount);
            countTracked += _scount;

            // Dividing by the count minus one puts the first sample at the start and the last at
            // the end: 3 / 29 for 30 samples.
            jo.Add("step_length", seglength / (_scount - 1));
        }

        PogoTools.PRDebug.TagLog("ESManager", Color.white, JsonConvert.SerializeObject(jo_root));


        currentSeqIdx = 0;
        currentSequence = (JObject)joarr[currentSeqIdx];

        currentSeqAlreadySetPoint = 0;

        currentIdxInSeq = 0;
        currentExtraPos = 0;
    }

    public Vector2[] Next()
    {
        int simuCount = currentSequence["step_count"].Value<int>();

        float simuLength = currentSequence["step_length"].Value<float>();

        JArray points = (JArray)currentSequence["points"];


        JObject fromPoint = (JObject)points[currentIdxInSeq];
        JObject toPoint = (JObject)points[currentIdxInSeq + 1];

        // The fraction is measured on the p1 track and applied to both tracks. So the returned p0
        // follows the p1 points and p1 follows the p0 points, at the same relative place.
        Vector2 from0 = fromPoint["p1"].JObject2Vector2();
        Vector2 to0 = toPoint["p1"].JObject2Vector2();

        Vector2 from1 = fromPoint["p0"].JObject2Vector2();
        Vector2 to1 = toPoint["p0"].JObject2Vector2();


        float pointToPointLength = Vector2.Distance(from0, to0);

        Vector2 p0 = Vector2.Lerp(from0, to0, currentExtraPos / pointToPointLength);
        Vector2 p1 = Vector2.Lerp(from1, to1, currentExtraPos / pointToPointLength);

        currentSeqAlreadySetPoint++;

        // 此段结束
        if (currentSeqAlreadySetPoint >= simuCount)
        {
            inEnd = !NextSequence();

            return new Vector2[]{p0, p1};
        }
        else
        {
            currentExtraPos += simuLength;
            // Carries the offset past as many point pairs as one step spans, with 9999 as a cap on
            // iterations.
            for (int i = 0; i < 9999; i++)
            {
                if (currentExtraPos < pointToPointLength)
                {
                    break;
                }

                currentExtraPos -= pointToPointLength;
                currentIdxInSeq += 1;

                // Past the last point, from0 and to0 still hold the last pair, so the position
                // clamps to that pair's end point and stays there.
                if (currentIdxInSeq + 1 >= points.Count)
                {
                    pointToPointLength = Vector2.Distance(from0, to0);
                    currentExtraPos = pointToPointLength;
                    currentIdxInSeq--;
                    break;
                }

                fromPoint = (JObject)points[currentIdxInSeq];
                toPoint = (JObject)points[currentIdxInSeq + 1];

                from0 = fromPoint["p1"].JObject2Vector2();
                to0 = toPoint["p1"].JObject2Vector2();

                pointToPointLength = Vector2.Distance(from0, to0);
            }

            return new Vector2[]{p0, p1};
        }
    }

    public bool NextSequence()
    {
        JArray joarr = (JArray)jo_root["sequences"];

        // Past the last sequence, currentSequence and the counters are left unchanged.
        currentSeqIdx += 1;
        if (currentSeqIdx >= joarr.Count)
        {
            return false;
        }

        currentSequence = (JObject)joarr[currentSeqIdx];


        currentSeqAlreadySetPoint = 0;

        currentIdxInSeq = 0;
        currentExtraPos = 0;

        return true;
    }
}
