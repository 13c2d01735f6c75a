/*
 * Deserializes a grade table from JSON and converts experience into a grade plus leftover
 * experience, storing both in the inherited Grade and Exp that GetCurrentLevelExp reads;
 * ParseGradeInfoFromJson must run first.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RenleDor.AEX {
    public class ExperienceData : ExperienceDataBase {
        public void ParseGradeInfoFromJson(string json) {
            GradeInfos = JsonConvert.DeserializeObject<List<GradeInfo>>(json);
        }

        public int GetCurrentLevelExp() {
            // Returns the experience needed to leave the grade most recently stored by
            // CalcUpgrade.
            return GradeInfos[Grade].NeedExp;
        }

        public CalcUpgradeResult CalcUpgrade(int CurrentGrade, int CurrentExp) {
            if (GradeInfos == null) {
                return null;
            }
            // Grades past the end of the table are clamped to its last index.
            int maxGrade = GradeInfos.Count() - 1;
            if (CurrentGrade > maxGrade) {
                CurrentGrade = maxGrade;
            }
            GradeInfo gradeInfo = GradeInfos[CurrentGrade];
            bool upgraded = false;
            // With NeedExp values 10 and 20, grade 0 and 25 exp, 10 is spent, grade becomes 1, and
            // 15 remains because it is below 20.
            while (CurrentExp >= gradeInfo.NeedExp) {
                CurrentExp -= gradeInfo.NeedExp;
                CurrentGrade++;
                if (CurrentGrade > maxGrade) {
                    CurrentGrade = maxGrade;
                    // At the top grade, leftover experience is replaced by that grade's full
                    // requirement, and this step does not set upgraded.
                    CurrentExp = gradeInfo.NeedExp;
                    break;
                }
                upgraded = true;
                gradeInfo = GradeInfos[CurrentGrade];
            }
            Grade = CurrentGrade;
            Exp = CurrentExp;
            CalcUpgradeResult upgradeResult = new CalcUpgradeResult();
            upgradeResult.TargetGrade = CurrentGrade;
            upgradeResult.RemainExp = CurrentExp;
            upgradeResult.increaseGrade = upgraded;
            return upgradeResult;
        }

        public class CalcUpgradeResult {
            public int TargetGrade;
            public int RemainExp;
            public bool increaseGrade;
        }
    }

    public class GradeInfo : GradeInfoBase {
    }

    public class AddExperience : AddExperienceBase {
    }

    public class AfterExperienceAnim : AfterExperienceAnimBase {
    }
}
