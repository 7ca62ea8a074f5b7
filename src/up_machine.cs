/*
 * Fills the recipe_leader component with stat power-up recipes. Each entry is a Hashtable with
 * materials (a material name and an amount, both as strings), change (a stat name mapped to a
 * boxed int increase), text (the label to show) and other (condition, a float max, variation and
 * value). Silver recipes cost one 銀 and add 1; gold recipes cost one 金 and add 2.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class up_machine : MonoBehaviour
{
   /// <summary>
   /// Registers the thirteen stat power-up recipes on the recipe_leader on this same object; without
   /// that component the Add_powerups calls throw.
   /// </summary>
   public void up_pro()
   {
      recipe_leader recipe = GetComponent<recipe_leader>();

      // text is written by hand and must be kept in step with change; here 体力 is labelled HP.
      recipe.Add_powerups("silver_hp", new Hashtable
      {   
         {"materials", new List<string> {"銀", "1"}},
         {"change", new Hashtable { { "体力", 1} } },
         {"text", "HP+1" },
         {"other", new Hashtable  { { "condition", "none" }, {"max", 5f }, { "variation", "" },{"value", 1} } }
      });


      // Same shape as silver_hp, changing 魔力量 instead; across the silver set only the stat key and
      // text differ.
      recipe.Add_powerups("silver_mp", new Hashtable
      {   
         {"materials", new List<string> {"銀", "1"}},
         {"change", new Hashtable {{ "魔力量", 1}} },
         {"text", "MP+1" },
         {"other", new Hashtable { { "condition", "none" }, {"max", 5f }, { "variation", "" }, {"value", 1} } }
      });
      // The first argument is the only place the metal and stat appear in ASCII; the Hashtable
      // itself names the stat in Japanese.
      recipe.Add_powerups("silver_at", new Hashtable
      {   
         {"materials", new List<string> {"銀", "1"}},
         {"change", new Hashtable {{ "攻撃力", 1}} },
         {"text", "攻撃力+1" },
         {"other", new Hashtable { { "condition", "none" }, {"max", 5f }, { "variation", "" }, {"value", 1} } }
      });
      recipe.Add_powerups("silver_df", new Hashtable
      {   
         {"materials", new List<string> {"銀", "1"}},
         {"change", new Hashtable {{ "守備力", 1}} },
         {"text", "守備力+1" },
         {"other", new Hashtable { { "condition", "none" }, {"max", 5f }, { "variation", "" }, {"value", 1} } }
      });
      recipe.Add_powerups("silver_sp", new Hashtable
      {   
         {"materials", new List<string> {"銀", "1"}},
         {"change", new Hashtable {{ "俊敏力", 1}} },
         {"text", "俊敏力+1" },
         {"other", new Hashtable { { "condition", "none" }, {"max", 5f }, { "variation", "" }, {"value", 1} } }
      });
      recipe.Add_powerups("silver_mg", new Hashtable
      {   
         {"materials", new List<string> {"銀", "1"}},
         {"change", new Hashtable {{ "知力", 1}} },
         {"text", "知力+1" },
         {"other", new Hashtable { { "condition", "none" }, {"max", 5f }, { "variation", "" }, {"value", 1} } }
      });


      // The gold versions repeat the silver stats with twice the increase, yet need only one 金,
      // the same count as silver.
      recipe.Add_powerups("gold_hp", new Hashtable
      {   
         {"materials", new List<string> {"金", "1"}},
         {"change", new Hashtable { { "体力", 2} } },
         {"text", "HP+2" },
         {"other", new Hashtable  { { "condition", "none" }, {"max", 5f }, { "variation", "" },{"value", 1} } }
      });


      // gold_mp mirrors silver_mp with change and text raised to 2.
      recipe.Add_powerups("gold_mp", new Hashtable
      {   
         {"materials", new List<string> {"金", "1"}},
         {"change", new Hashtable {{ "魔力量", 2}} },
         {"text", "MP+2" },
         {"other", new Hashtable { { "condition", "none" }, {"max", 5f }, { "variation", "" }, {"value", 1} } }
      });
      recipe.Add_powerups("gold_at", new Hashtable
      {   
         {"materials", new List<string> {"金", "1"}},
         {"change", new Hashtable {{ "攻撃力", 2}} },
         {"text", "攻撃力+2" },
         {"other", new Hashtable { { "condition", "none" }, {"max", 5f }, { "variation", "" }, {"value", 1} } }
      });
      recipe.Add_powerups("gold_df", new Hashtable
      {   
         {"materials", new List<string> {"金", "1"}},
         {"change", new Hashtable {{ "守備力", 2}} },
         {"text", "守備力+2" },
         {"other", new Hashtable { { "condition", "none" }, {"max", 5f }, { "variation", "" }, {"value", 1} } }
      });
      recipe.Add_powerups("gold_sp", new Hashtable
      {   
         {"materials", new List<string> {"金", "1"}},
         {"change", new Hashtable {{ "俊敏力", 2}} },
         {"text", "俊敏力+2" },
         {"other", new Hashtable { { "condition", "none" }, {"max", 5f }, { "variation", "" }, {"value", 1} } }
      });
      recipe.Add_powerups("gold_mg", new Hashtable
      {   
         {"materials", new List<string> {"金", "1"}},
         {"change", new Hashtable {{ "知力", 2}} },
         {"text", "知力+2" },
         {"other", new Hashtable { { "condition", "none" }, {"max", 5f }, { "variation", "" }, {"value", 1} } }
      });
      // 魔法抵抗 has only a gold recipe; no silver one is registered for it.
      recipe.Add_powerups("gold_mr", new Hashtable
      {   
         {"materials", new List<string> {"金", "1"}},
         {"change", new Hashtable {{ "魔法抵抗", 2}} },
         {"text", "魔法抵抗+2" },
         {"other", new Hashtable { { "condition", "none" }, {"max", 5f }, { "variation", "" }, {"value", 1} } }
      });
   }
}
