/*
 * Holds one game's figures and turns them into scores by evaluating formula strings with NCalc.
 * CalcScore runs the formulas in a fixed order, and Eval rebuilds each expression with the current
 * field values as parameters. As a result, later formulas see results written by earlier ones.
 * EvalInt and EvalBool shape the raw results into ints and bools.
 */
using System;
using NCalc;

namespace RenleDor.AEX
{
    // One finished game's figures and the score the design data's formulas (NCalc) give for them.
    // Every formula sees the figures below by their field names; the S / S+ conditions also see the scores and a, b, c.
    public class GameStatistics
    {
        public int stage_num;
        public int limit_time_s;
        public int used_time_ms;
        public int remain_time_ms;
        public int plus_remain_time_ms;
        public int limit_step;
        public int used_step;
        public int ori_remain_step;
        public int buy_step;
        public int extra_remain_step;
        public int star_count;
        public int max_combo_level;

        public string time_score_formula;
        public string step_score_formula;
        public string star_score_formula;
        public string combo_score_formula;
        public string single_score_formula;
        public string slevel_score_formula;

        public string condition_a_formula;
        public string condition_b_formula;
        public string condition_c_formula;
        public string condition_S_f;
        public string condition_SP_f;

        public int time_score;
        public int step_score;
        public int star_score;
        public int combo_score;
        public int single_score;
        public int slevel_score;
        public int total_score;

        public bool condition_a;
        public bool condition_b;
        public bool condition_c;
        public bool S;
        public bool SPlus;
        public int SLevel;

        public int score_history;
        public bool is_high_score;

        /// <summary>
        /// Order matters: the conditions see this call's five scores, and slevel_score's formula
        /// sees the new SLevel. A formula naming a score computed later reads that field's previous
        /// value, which is 0 on a fresh object.
        /// </summary>
        public void CalcScore()
        {
            time_score = EvalInt(time_score_formula);
            step_score = EvalInt(step_score_formula);
            star_score = EvalInt(star_score_formula);
            combo_score = EvalInt(combo_score_formula);
            single_score = EvalInt(single_score_formula);

            condition_a = EvalBool(condition_a_formula);
            condition_b = EvalBool(condition_b_formula);
            condition_c = EvalBool(condition_c_formula);
            S = EvalBool(condition_S_f);
            // The S+ formula is evaluated only when S holds, because && short-circuits, so SPlus
            // is never true without S.
            SPlus = S && EvalBool(condition_SP_f);
            // For example, S true and SPlus false gives 1, and neither gives 0.
            SLevel = SPlus ? 2 : (S ? 1 : 0);

            slevel_score = EvalInt(slevel_score_formula);
            // A plain sum; total_score, slevel_score and SPlus are not passed to any formula.
            total_score = time_score + step_score + star_score + combo_score + single_score + slevel_score;
        }

        private object Eval(string formula)
        {
            // A null or empty formula yields null, which EvalInt reads as 0 and EvalBool as false.
            if (string.IsNullOrEmpty(formula))
            {
                return null;
            }
            Expression e = new Expression(formula);
            e.Parameters["stage_num"] = stage_num;
            e.Parameters["limit_time_s"] = limit_time_s;
            e.Parameters["used_time_ms"] = used_time_ms;
            e.Parameters["remain_time_ms"] = remain_time_ms;
            e.Parameters["plus_remain_time_ms"] = plus_remain_time_ms;
            e.Parameters["limit_step"] = limit_step;
            e.Parameters["used_step"] = used_step;
            e.Parameters["ori_remain_step"] = ori_remain_step;
            e.Parameters["buy_step"] = buy_step;
            e.Parameters["extra_remain_step"] = extra_remain_step;
            e.Parameters["star_count"] = star_count;
            e.Parameters["max_combo_level"] = max_combo_level;
            e.Parameters["time_score"] = time_score;
            e.Parameters["step_score"] = step_score;
            e.Parameters["star_score"] = star_score;
            e.Parameters["combo_score"] = combo_score;
            e.Parameters["single_score"] = single_score;
            // The conditions are exposed as a, b and c, not under their field names.
            e.Parameters["a"] = condition_a;
            e.Parameters["b"] = condition_b;
            e.Parameters["c"] = condition_c;
            e.Parameters["S"] = S;
            e.Parameters["SLevel"] = SLevel;
            return e.Evaluate();
        }

        private int EvalInt(string formula)
        {
            object v = Eval(formula);
            // The result goes through double and then Math.Round's default to-even rule, so 2.5
            // becomes 2, 3.5 becomes 4 and 2.4 becomes 2.
            return v == null ? 0 : (int)Math.Round(Convert.ToDouble(v));
        }

        private bool EvalBool(string formula)
        {
            object v = Eval(formula);
            // Convert.ToBoolean also accepts numbers, treating nonzero as true, so a numeric
            // formula can serve as a condition.
            return v != null && Convert.ToBoolean(v);
        }
    }
}
