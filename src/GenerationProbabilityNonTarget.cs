using UnityEngine;

/// <summary>
/// The other half of GenerationProbability: the spot's non-target fish.
/// </summary>
public partial class GenerationProbability
{
    /// <summary>
    /// Draws how many non-target fish the spot holds (the table depends on whether target fish
    /// were made and how many), then a kind for each by its weight, and places them in their
    /// schools around the spot's base position, like SetTargetFish does for the target fish.
    /// </summary>
    void SetNonTargetFish(bool targetMade)
    {
        int[] numProbability = !targetMade ? mSpotNonTargetFishNumProbabilityShallow
            : (mMakeTargetFishNum <= 1 ? mSpotNonTargetFishNumProbability : mSpotNonTargetFishNumProbability2);

        int random = Utility.Random(0, 100);
        int total = 0;
        int fishNum = 0;
        for (int i = 0; i < numProbability.Length; i++)
        {
            total += numProbability[i];
            if (total > random)
            {
                fishNum = i + 1;
                break;
            }
        }

        int kindNum = Mathf.Min(mSpotNonTargetFishKindNum, mSpotNonTargetProbability.Length);
        int weightSum = 0;
        for (int i = 0; i < kindNum; i++)
        {
            weightSum += mSpotNonTargetProbability[i];
        }
        if (weightSum <= 0) { return; }

        for (int n = 0; n < fishNum; n++)
        {
            int roll = Utility.Random(0, weightSum);
            int kind = 0;
            for (int i = 0, sum = 0; i < kindNum; i++)
            {
                sum += mSpotNonTargetProbability[i];
                if (sum > roll)
                {
                    kind = i;
                    break;
                }
            }

            int fishType = (int)mSpotNonTargetFishKind[kind];
            string schoolName = Bass3Define.InitPosChildName + Bass3Define.InitPosFishName[fishType];
            Transform school = transform.Find(schoolName);
            if (!school)
            {
                Debug.LogError("存在しないFishSchoolのオブジェクトです:" + schoolName);
                return;
            }

            SchoolController controller = school.GetComponent<SchoolController>();
            if (mInitBasePosition == false)
            {
                mBasePosition = controller.GetRandomBasePosition();
                mInitBasePosition = true;
            }
            controller.SetFishScaleNum(getFiahSize(fishType), mBasePosition, mArea, false);
        }
    }
}
