/*
 * Spawns one random pooled prop, A, B or C, above a given point every few calls to Update. The
 * owner passes the parent transform and spawn coordinates on each call.
 */
using UnityEngine;
using Omen;

public class PropsManger 
{

    int _curPropTick;

    const float OffsetY = 4.6f;

    public  int PropGenRateBase = 6;
    int _curPropGenRate = 2;

    public void initialize()
    {

        // The rate is PropGenRateBase plus 0 or 1, such as 6 or 7. The tick starts at 30 to 60
        // percent of the rate, truncated, which is 1 to 3 for a rate of 6, so the first prop comes
        // sooner than later ones.
        _curPropGenRate = Random.Range(0, 2) + PropGenRateBase;
        _curPropTick = (int)(Random.Range(0.3f, 0.6f) * _curPropGenRate);
        PoolManager.SharedInstance.RecycleAll("PropA");
        PoolManager.SharedInstance.RecycleAll("PropB");
        PoolManager.SharedInstance.RecycleAll("PropC");

    }
    void OnDisable()
    {
        _curPropTick = (int)(Random.Range(0.3f, 0.6f) * _curPropGenRate);
        PoolManager.SharedInstance.RecycleAll("PropA");
        PoolManager.SharedInstance.RecycleAll("PropB");
        PoolManager.SharedInstance.RecycleAll("PropC");

    }

    public void Update(Transform root, float genX, float genY)
    {
        if(++_curPropTick >= _curPropGenRate)
        {
            _curPropGenRate = Random.Range(0, 2) + PropGenRateBase;
            _curPropTick = 0;

            int distance = Random.Range(0, 5); //左右偏移
            // A distance of 0 to 4 gives one of five column offsets, 0, 1.5, 3, 4.5 or 6, at a
            // height 4.6 above genY.
            Vector3 pos = new Vector3(genX + distance * 1.5f, genY + OffsetY, 0);
            GameObject obj = null;
            switch(Random.Range(100, 999) % 3)
            {
                case 0:
                    obj = PoolManager.SharedInstance.GetObject("PropA");

                    break;
                case 1:
                    obj = PoolManager.SharedInstance.GetObject("PropB");

                    break;
                case 2:
                    obj = PoolManager.SharedInstance.GetObject("PropC");

                    break;
            }


            obj.SetActive(true);
            obj.transform.parent = root;
            obj.transform.position = pos;
            obj.transform.localPosition = pos;

        }
    }
}
