/*
 * Holds the game's English text as one lookup table from string keys to display strings. Entries
 * include short labels and button captions, messages that carry a literal {x} token, and long
 * multi-line recipe texts. The whole table is built once, when the type is first initialised. It
 * is then read through the single static dictionary, with no methods in between. Every value is
 * stored exactly as the literals produce it, including carriage returns, trailing spaces and
 * embedded line breaks. Any trimming, token replacement or line-break handling is left to whatever
 * reads a value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bellanor.SarasCookingClass.Localization
{
    /// <summary>
    /// The class has no instance state or methods, and all of its data sits in the static Texts
    /// field. Callers therefore reach it as English.Texts and never need an instance. Because the
    /// class is not declared static, new English() still compiles, but the resulting object exposes
    /// nothing beyond object's members. The table is filled in by the static field initialiser.
    /// That initialiser runs before the first access to Texts, so every reader sees the complete
    /// table, never a partly built one.
    /// </summary>
    public class English
    {
        /// <summary>
        /// The collection initialiser calls Add once per entry, in source order, while the type
        /// initialises. Add throws ArgumentException on a key that is already present, so every key
        /// must be unique. A repeated key would make the first touch of English fail with a
        /// TypeInitializationException instead of returning any text. Keys use the default ordinal,
        /// case-sensitive comparer, so "gen_lbl_lettuce" and "gen_lbl_lattuce" are two separate
        /// entries. Reading a missing key with the indexer throws KeyNotFoundException, while
        /// TryGetValue returns false. The field is neither readonly nor wrapped, so any run-time
        /// change is seen by every reader.
        /// </summary>
        public static Dictionary<String, String> Texts = new Dictionary<string, string>()
        {
{ "mcr_txt_final_2star_homemadepizza", "Great job, you have finished making \r{x}" },
{ "gen_lbl_butter", "Butter" },
{ "gen_lbl_tiramisu_part02", "Make mascarpone" },
{ "mcp_txt_xmaspudding_part02", "Our pudding is made out of the best ingredients, let's add everything together!\r" },
{ "mro_btn_buy", "Buy" },
{ "mcr_txt_final_3star_bbqchicken", "Fantastic job, you perfected cooking \r{x}" },
{ "mcr_txt_final_2star_sugarcookies", "Great job, you have finished making \r{x}" },
{ "gen_lbl_juiceredbeet", "Red Beet Juice" },
{ "gen_lbl_cherrycupcake_part01", "Prepare cherry mix" },
{ "gen_lbl_apple", "Apple" },
{ "mcp_txt_tiramisu_part02", "Great, now we can start preparing the mascarpone." },
{ "mcr_txt_final_3star_californiarolls", "Fantastic job, you perfected cooking \r{x}" },
{ "mro_txt_xmaspudding", "Let me show you my special family recipe - Christmas pudding!\r" },
{ "gen_lbl_groundsage", "Ground Sage" },
{ "gen_lbl_milanocookie", "Milano Cookies" },
{ "gen_lbl_enchiladas", "Enchiladas" },
{ "mgo_hdr_options", "Game Options" },
{ "mcr_txt_final_1star_xmasturkey", "Good job! You made Christmas Turkey!" },
{ "mro_txt_xmasbiscuits", "I love baking cookies around Christmas season. How about you?\r" },
{ "gen_lbl_cheesefirm", "Firm Cheese" },
{ "mcp_txt_churros_part03", "Churros needs to be baked in hot oil." },
{ "mcr_txt_final_1star_chickenlasagne", "Good job! You made lasagna!" },
{ "mro_txt_xmasturkey", "Let's make a delicious holiday turkey!\r" },
{ "gen_lbl_brownies_part04", "Decorate and serve" },
{ "mcr_txt_final_2star_churros", "Yum! Your churros look great." },
{ "mcr_txt_final_2star_enchiladas", "Yum! Your enchiladas look great." },
{ "test_ident", "English: test" },
{ "mm_txt_sarawelcome_03", "Wanna learn to cook? You are at the right place!" },
{ "gen_txt_loading", "Loading..." },
{ "mcp_txt_spaghetti_part03", "The pasta is easy to make, just stick to the right timings." },
{ "mro_txt_tiramisu", "I have a wonderful idea for a desert - lets make a Tiramisu!" },
{ "mm_txt_sarawelcome_02", "Welcome to my Cooking Class, we will have lots of fun together!" },
{ "mcr_txt_final_3star_xmaspudding", "Delish! You mastered the art of Christmas Pudding!" },
{ "gen_lbl_homemadepizza_part03", "Cook the chicken" },
{ "gen_lbl_xmasbiscuits", "Christmas Biscuits" },
{ "gen_lbl_xmasdoughnuts", "Christmas Doughnuts" },
{ "mcr_txt_final_2star_brownies", "Great job, you have finished making \r{x}" },
{ "gen_lbl_vanillasauce", "Vanilla Sauce" },
{ "mrs_hdr_selectrecipe", "Select a Recipe" },
{ "mro_txt_xmasdinner", "We should invite all our friends and prepare a wonderful for Christmas dinner!\r" },
{ "gen_lbl_redwine", "Red Wine" },
{ "mcp_txt_dipsandnachos_part04", @"Let´s arrange the Nachos with our delicious sauces on a plate!" },
{ "mcp_txt_jamrolypoly_part02", @"Wonderful, now we make the dough for the cake." },
{ "mcp_txt_macaroons_part02", @"Next we mix the dough for the French macaroons." },
{ "mgo_btn_musion", "Music on" },
{ "gen_lbl_cookednoodles", "Cooked Lasagna Noodles" },
{ "mcr_txt_final_3star_enchiladas", "Delish! You mastered the art of enchiladas!" },
{ "gen_lbl_tupperboxlid", "Tupperbox Lid" },
{ "gen_lbl_limeslices", "Lime Slices" },
{ "gen_lbl_currants", "Currants" },
{ "gen_lbl_sandwichescookie", "Sandwich Cookies" },
{ "gen_lbl_jamrolypoly_part02", "Prepare the dough" },
{ "gen_lbl_juicekeylime", "Key Lime Juice" },
{ "mcr_txt_final_3star_fruitsmoothie", "Fantastic job, you perfected cooking \r{x}" },
{ "gen_lbl_macaroonstrawberry", "Strawberry Macaroon" },
{ "gen_lbl_cookiesbaked", "Baked Cookies" },
{ "gen_lbl_bbqchicken_part01", "Flavor the chicken" },
{ "gen_lbl_chocolatsyrup", "Chocolat Syrup" },
{ "mcr_txt_final_3star_homemadepizza", "Fantastic job, you perfected cooking \r{x}" },
{ "mro_txt_pinatacookies", @"These colorful looking cookies have a sweet little secret inside..." },
{ "mro_txt_homemadepizza", @"I just love Italian food... how about making a pizza?" },
{ "mro_btn_recipe", "Recipe" },
{ "gen_lbl_greenpeassalad", "Green Peas Salad" },
{ "gen_lbl_groundginger", "Grounded Ginger" },
{ "gen_lbl_quesadillas_part02", "Fill tortillas" },
{ "gen_lbl_fruitsmoothie_part01", "Cut the fruits" },
{ "mcp_txt_bbqchicken_part03", @"The meat is ready, but the secret of any BBQ is the sauce..." },
{ "gen_lbl_oregano", "Oregano" },
{ "gen_lbl_churros_part04", "Decorate and serve" },
{ "gen_lbl_gelato_part03", "Dice some cookies" },
{ "gen_lbl_pineapplepulp", "Pineapple Pulp" },
{ "gen_lbl_bamboomat", "Bamboo Mat" },
{ "gen_lbl_steamer", "Steamer" },
{ "gen_lbl_grapesred", "Red Grapes" },
{ "gen_lbl_chilliconcarne_part02", "Make the stew" },
{ "gen_lbl_corn", "Corn" },
{ "mcp_txt_vanillaicecream_part02", @"The milk is ready, now we can add more ingredients." },
{ "gen_lbl_sandwichcookie", "Sandwich Cookies" },
{ "mcp_txt_californiarolls_part01", "Ok, first we need to prepare the rice for the sushi." },
{ "gen_lbl_grapered", "Red Grape" },
{ "gen_lbl_cherries", "Cherries" },
{ "gen_lbl_enchiladas_part04", "Bake the enchiladas" },
{ "mro_txt_spaghetti", "Everyone just loves Spaghetti - and its really easy to make!" },
{ "gen_lbl_smallspoon", "Small Spoon" },
{ "gen_lbl_keylimepie_part02", "Prepare key lime filling" },
{ "gen_lbl_frostingpink", "Pink Frosting" },
{ "gen_lbl_electricmixer", "Mixer" },
{ "gen_lbl_dicedtomatoes", "Diced Tomatoes" },
{ "gen_lbl_macaroonchocolate", "Chocolate Macaroon" },
{ "gen_lbl_bowllarge", "Large Bowl" },
{ "gen_lbl_gingerbreadhouse_part01", "Prepare the dough" },
{ "mcp_txt_fruitsmoothie_part02", @"Let's do the peach smoothie first... yummy, I just love the taste." },
{ "gen_lbl_cheesegrated", "Grated Cheese" },
{ "gen_lbl_cherrycupcake", "Cherry Cupcake" },
{ "mgo_btn_german", "Deutsch" },
{ "gen_lbl_quesadillas_part03", "Cook quesadilla" },
{ "gen_lbl_whitebread", "White Bread" },
{ "gen_lbl_orangezest", "Orange Zest" },
{ "gen_lbl_fruitmix", "Fruit Mix" },
{ "mro_txt_vanillaicecream", "Never start a party without some ice cream. We can make it together!" },
{ "mcp_txt_pizzatricolore_part01", @"Let´s cut the ingredients. But be careful!" },
{ "gen_lbl_oilolive", "Olive Oil" },
{ "gen_lbl_tiramisucream", "Tiramisu Cream" },
{ "mcr_txt_part_3star_03", "Fantastic job, this looks exceptional!" },
{ "mcr_txt_final_1star_pinatacookies", "Good job! You made pinata cookies!" },
{ "gen_lbl_choppedbasil", "Chopped Basil" },
{ "mgo_btn_swedish", "Svenska" },
{ "gen_lbl_mixedspices", "Mixed spices" },
{ "gen_lbl_cherrycupcake_part04", "Bake and decorate" },
{ "mcr_txt_final_3star_chocolatemoussecake", "Fantastic job, you perfected cooking \r{x}" },
{ "gen_lbl_chickenlasagne", "Lasagna" },
{ "gen_lbl_sugarglue", "Sugar Glue" },
{ "gen_lbl_chocolatemousse", "Chocolate Mousse" },
{ "mcr_txt_final_2star_bbqchicken", "Great job, you have finished making \r{x}" },
{ "mrd_txt_chickenlasagne", @"INGREDIENTS:

1 (26 oz) jar of marinara sauce
1 tsp Italian seasoning 
1 tsp crushed red pepper
3 cups shredded chicken, cooked 
2 cups shredded mozzarella cheese
1/2 cup grated parmesan cheese 
2 eggs, beaten
12 lasagna noodles, cooked, rinsed, and drained


INSTRUCTIONS:

Mix 3/4 of the marinara sauce, Italian seasoning, and crushed red pepper in a mixing bowl. Add the shredded chicken, parmesan, eggs, and 1 cup of the shredded mozzarella. Mix well. Spoon the sauce onto the lasagna noodles and roll them up. Put the roll-ups on a baking tray, and smother with more marinara. Sprinkle with the remaining mozzarella and bake for 20 min. Serve these delicious roll-ups hot!" },
{ "mro_btn_start", "Start" },
{ "mrd_txt_sugarcookies", @"INGREDIENTS:

For Cookies
1 cup butter, softened 
1 package (3 ounces) 
cream cheese,  softened 
1 cup sugar 
1 egg yolk 
1/2 teaspoon vanilla extract 
1/4 teaspoon almond extract 
2-1/4 cups all-purpose flour 
1/2 teaspoon salt 
1/4 teaspoon baking powder 
Tinted frosting or colored sugar

For Glaze  
1-1/2 cups confectioner's sugar 
1/8 teaspoon salt 
2-1/2 tablespoons half-and-half cream 
Cake decorating gel and sprinkles,optional


INSTRUCTIONS:

In a bowl, cream butter, cream cheese and sugar. Beat in egg yolk, vanilla and almond extracts. Combine the flour, salt, baking powder and gradually add to creamed mixture. Cover and refrigerate for 3 hours or until easy to handle.  

On a lightly floured surface, roll out dough .Give desired cookies shape to dough. Place on ungreased baking sheets. Bake at 375° for 8-10 minutes or until edges begin to brown. Cool for 2 minutes before removing from pans to wire racks.

Combine glaze ingredients until smooth; spoon over cookies. Decorate as desired.
" },
{ "gen_lbl_wasabigingermixture", "Wasabi + Ginger" },
{ "gen_lbl_xmasbiscuits_part03", "Cut out cookies\r\n" },
{ "gen_lbl_cocoapowder", "Cocoa Powder" },
{ "mrd_txt_vanillaicecream", @"INGREDIENTS:

1/2 cup superfine sugar
4 egg yolks
1/2 pint milk
1/2 pint heavy cream
2 vanilla beans, split and scraped
Nuts
Chocolate syrup


INSTRUCTIONS:

Gently heat milk in a pan, but don't let it boil – you don't want to scald the milk. Combine the sugar and egg yolks in a large bowl and whisk until thoroughly combined. Whisk the heated milk slowly into the egg mixture and transfer it back to the pan, stirring occasionally 'til it thickens. (Don't pour the egg mixture into the hot milk or your eggs will scramble.) Pour it back into the large bowl and set it aside to cool. Whisk in the heavy cream and vanilla. Pour the mixture into the ice cream maker and churn for 20 minutes. Transfer the ice cream to a container and place in the freezer for 3 hours. After it has set, scoop the ice cream into a serving bowl and garnish it with nuts and chocolate syrup." },
{ "gen_lbl_californiarolls_part03", "Make the sushi" },
{ "gen_lbl_californiarolls_part04", "Serve the sushi" },
{ "mrd_txt_brownies", @"INGREDIENTS:

250 g caster sugar
180 g plain chocolate drops
180 g soft butter
110 g plain flour
1 vanilla extract
3 eggs
some butter for greasing
150 g walnuts
Cooking spray


DECORATION: 

melted white chocolate frosting
melted chocolate frosting
rainbow colored sprinkles
red food color


INSTRUCTIONS:

Grease the side of the tin by rubbing with a kitchen towel dipped in a little soft butter. Line with a square of baking parchment or baking foil. Spray the baking foil using cooking spray. Turn on the oven, and set it to 160 degrees Celsius, or 320 degrees Fahrenheit. Fill the saucepan with a little water, and sit a heat proof bowl on top. The bottom of the bowl should not touch the water, and not the bottom of the saucepan. Place butter pieces in the bowl and add the chocolate. Put the saucepan over a low heat. The chocolate and butter will gently melt over about 10 minutes. Don't stir the chocolate mixture! This will solidify the chocolate, and you won't be able to melt it again after that. When completely melted, stir gently with a wooden spoon. Turn off the heat, remove the bowl from the pan and leave it to cool.           

Put the 3 eggs, 250 grams of sugar, and 1 teaspoon of vanilla extract into a large bowl. Whisk together. Then add cooled chocolate mixture. Now add 110 grams of plain flour. Use a method called cutting and folding to mix it.

This helps to keep the mixture light and airy. If you would like, add 150g chopped walnuts, again using the cutting and folding action. 

Put the mixture in a tin and smooth the top over evenly. Bake at 160 degrees Celsius for 20 to 30 minutes. Check after 20 minutes. The brownie should still be soft but not springy. Remove the brownie  from the oven and leave it to cool in the tin for at least 30 minutes. Cut into squares with a sharp knife. Use a pallet knife to transfer the brownie to a serving plate.

Spoon the melted chocolate frosting over the cake pieces. Then add red food color in melted white chocolate frosting and mix it well. Finally decorate the brownie using white chocolate frosting and rainbow color sprinkles and then serve.
" },
{ "gen_lbl_strawberry", "Strawberry" },
{ "mcp_txt_gelato_part04", @"This will be the best gelato ever, just add our deco to the ice cream." },
{ "mcr_txt_final_1star_01", "Well done, you have finished cooking \r{x}" },
{ "gen_lbl_sugarbuttermix", "Sugar butter mix" },
{ "mcp_txt_redvelvetcake_part03", @"The dough is ready for baking. This will be our next step." },
{ "mcp_txt_jamrolypoly_part04", @"Finally we can serve the cake. I can hardly wait to taste it!" },
{ "gen_lbl_mozzarella", "Mozzarella" },
{ "gen_lbl_flourmixture", "Flour Mixture" },
{ "mcr_txt_final_3star_quesadillas", "Delish! You mastered the art of quesadillas!" },
{ "gen_lbl_lettuce", "Lettuce" },
{ "gen_lbl_tomatosauce", "Tomato Sauce" },
{ "mcr_txt_part_2star_03", "Great job, I am proud of you!" },
{ "pc_txt_warningrestart", "Do you really want to restart this recipe?" },
{ "gen_lbl_salt", "Salt" },
{ "mcr_txt_part_2star_02", "Wonderful, this looks really good!" },
{ "gen_lbl_raspberry", "Raspberry" },
{ "gen_lbl_limehalf", "Lime Half" },
{ "mcp_txt_homemadepizza_part04", @"Nearly finished! Baking your pizza is the final step." },
{ "gen_lbl_lattuce", "Lettuce" },
{ "gen_lbl_smallbowlpile", "Bowl Pile" },
{ "gen_lbl_peeler", "Peeler" },
{ "gen_lbl_groundcloves", "Grounded Cloves" },
{ "gen_lbl_sprinklescolorful", "Colorful Sprinkles" },
{ "mcp_txt_xmaspudding_part04", "Finally we can decorate and serve the pudding!\r" },
{ "gen_lbl_vanillacreme", "Vanilla Creme" },
{ "gen_lbl_orangepieces", "Orange Pieces" },
{ "mcr_txt_final_1star_dipsandnachos", "Cool! You just made Dips and Nachos!" },
{ "mgo_btn_italian", "Italiano" },
{ "gen_lbl_chillipepper", "Chilli Pepper" },
{ "gen_lbl_dryyeast", "Dry Yeast" },
{ "mcr_txt_final_2star_chickenlasagne", "Yum! Your lasagna looks great." },
{ "gen_lbl_vanillasyrup", "Vanilla Syrup" },
{ "mcr_txt_final_2star_pinatacookies", "Yum! Your pinata cookies look great." },
{ "mcp_txt_vanillaicecream_part01", @"Making ice cream is easy, let's start with boiling the milk." },
{ "gen_lbl_limepie", "Limepie" },
{ "gen_lbl_colorcandy", "Color Candy" },
{ "gen_lbl_jalapenos", "Jalapenos" },
{ "gen_lbl_gratedlemonrind", "Grated Lemon Rind" },
{ "gen_lbl_dipsandnachos", "Dips And Nachos" },
{ "mro_txt_quesadillas", "A Mexican chef showed me how to cook quesadillas, they are delicious!" },
{ "gen_lbl_bowlmetal", "Metal Bowl" },
{ "mcp_txt_churros_part04", @"Let´s create a delicious chocolate dip and enjoy our churros!" },
{ "gen_lbl_raisins", "Raisins" },
{ "gen_btn_continue", "Continue" },
{ "mcp_txt_cherrycupcake_part02", @"Now to the most important part: We need to make the cupcake dough." },
{ "gen_lbl_xmasdinner_part02", @"Green peas vegetable salad
" },
{ "gen_lbl_cilantro", "Minced Cilantro" },
{ "mcr_btn_playagain", "Restart" },
{ "mcr_txt_final_1star_risotto", "Good job! You made risotto!" },
{ "gen_lbl_gingerbreadhouse_part03", "Assemble the house" },
{ "gen_lbl_tiramisu", "Tiramisu" },
{ "gen_lbl_xmasturkey", "Christmas Turkey" },
{ "mgo_btn_france", "Français" },
{ "gen_lbl_bbqchicken_part04", "Serve the BBQ" },
{ "mcp_txt_bbqchicken_part04", @"Nearly finished, now we only have to serve the BBQ." },
{ "mcr_txt_final_3star_xmasdoughnuts", "Delish! You mastered the art of Christmas Doughnuts!" },
{ "gen_lbl_gratedcheese", "Grated Cheese" },
{ "gen_lbl_mangodices", "Diced Mango" },
{ "gen_lbl_sugarcookies_part04", "Decorate and serve" },
{ "gen_lbl_suggareggmilkmixture", "Sugar-Egg-Milk Mixture" },
{ "mcr_hdr_cookingresult", "Cooking Result" },
{ "mcp_txt_spaghetti_part04", @"Yum, this is going to be great. Let's serve the dish." },
{ "gen_lbl_gratedcarrot", "Grated Carrot" },
{ "gen_lbl_rolleddough", "Rolled Dough" },
{ "mcr_txt_final_3star_gelato", "Delish! You mastered the art of gelato!" },
{ "gen_lbl_redpaprika", "Red Paprika" },
{ "gen_lbl_biscuits", "Ladyfinger" },
{ "mcp_lbl_speechbubble", "Let's start" },
{ "gen_lbl_cocoaredbeetmixture", "Cocoa-Red Beet Mixture" },
{ "gen_lbl_bowlpudding", "Pudding Bowl" },
{ "gen_lbl_browniedough", "Brownie Dough" },
{ "gen_lbl_peppergreen", "Green Pepper" },
{ "gen_lbl_carrot", "Carrot" },
{ "gen_lbl_avocadocream", "*Avocado Cream*" },
{ "mcp_txt_jamrolypoly_part01", @"Ok, first we need to cook a fruity jam." },
{ "mcp_txt_continue", "Tab to continue" },
{ "mcr_txt_part_1star_01", "Well done, keep going!" },
{ "gen_lbl_xmasdoughnuts_part02", @"Bake the doughnut cookies
" },
{ "gen_lbl_fruitsmoothie", "Fruit Smoothie" },
{ "gen_lbl_meatloafsauce", "Meatloaf Sauce" },
{ "mcp_txt_sugarcookies_part04", @"Now to the secret part - add your own decoration!" },
{ "mcp_txt_quesadillas_part01", @"Right, lets prepare some vegetables, be careful with that knife!" },
{ "gen_lbl_casserole", "Casserole" },
{ "gen_lbl_cakedough", "Cake Dough" },
{ "gen_lbl_spaghetti_part04", "Serve spaghetti" },
{ "gen_lbl_spices", "Spices" },
{ "mrd_txt_homemadepizza", @"INGREDIENTS:

3 boneless, skinless chicken breasts, chopped
1 red onion
4 cloves garlic
4 Tbsp white vinegar
4 Tbsp soy sauce
2 Tbsp olive oil
1/4 tsp red pepper flakes
1/4 tsp ground black pepper
1 cup shredded mozzarella
Tomato sauce, to taste
1 premade pizza crust


INSTRUCTIONS:

Slice the onion, mince the garlic, and chop the chicken. In a mixing bowl, combine the chicken with onions (about half of them), garlic, soy sauce, white vinegar, red pepper, and black pepper. Let the chicken marinate, then cook it in a hot pan with olive oil.

Now for the best part! Put the pizza on a baking tray. Spread the tomato sauce over it. Sprinkle with remaining onion, then spoon the chicken mixture evenly on top. Top with cheese and bake the pizza for 20 minutes at 400°F. 

Your cheesy chicken pizza is ready to serve!" + "\n" },
{ "mcr_txt_final_3star_xmasbiscuits", "Delish! You mastered the art of Christmas Biscuits!" },
{ "gen_lbl_risotto", "Risotto" },
{ "gen_lbl_beef", "Beef" },
{ "gen_lbl_browniedeco", "Brownie Decoration" },
{ "mcp_txt_risotto_part03", @"This already looks great. Let's add even more delicious things!" },
{ "gen_lbl_vanillaextract", "Vanilla Extract" },
{ "mcr_txt_final_2star_chilliconcarne", "Yum! Your Chili Con Carne looks great." },
{ "mcp_txt_chickenlasagne_part03", @"Cool! Now cook and serve the lasagna!" },
{ "gen_lbl_enchiladamix", "Enchilada Mix" },
{ "gen_lbl_chocolatemelted", "Melted Chocolate" },
{ "mcp_txt_xmasdinner_part02", "Vegetables are healthy and delicious, let's prepare a green pea vegetable salad!\r" },
{ "gen_btn_buypremiumapp", "Get Full Version" },
{ "mcr_txt_final_2star_gelato", "Yum! Your gelato looks great." },
{ "gen_lbl_pizzatricolore_part02", "Prepare the pizza sauce" },
{ "gen_lbl_groundalmonds", "Ground Almonds" },
{ "gen_lbl_parmesan", "Parmesan" },
{ "gen_lbl_chilliconcarne_part01", "Chop the ingredients" },
{ "mcr_txt_part_3star_01", "Outstanding! Just as skilled as me!" },
{ "mcr_txt_final_1star_xmasdinner", "Good job! You made a Christmas Dinner." },
{ "mro_txt_gelato", "There's nothing better than a delicious gelato on hot summer days." },
{ "mcp_txt_redvelvetcake_part01", @"Ok, let's start with making the dough. " },
{ "mcr_txt_final_3star_xmasturkey", "Delish! You mastered the art of Christmas Turkey!" },
{ "gen_lbl_bbqspicedchicken", "BBQ-Spiced Chicken" },
{ "mcr_txt_final_3star_sugarcookies", "Fantastic job, you perfected cooking \r{x}" },
{ "mrd_txt_xmasdinner", @"INGREDIENTS

1/4 cup butter
2 cups shiitake mushrooms, sliced
1 pinch salt
1 sprig fresh rosemary, chopped
3 tablespoons all-purpose flour
2 1/2 cups beef broth
salt and pepper to taste
1/2 cup heavy cream
1 (2 1/2 pound) uncooked prepared beef, veal and pork meatloaf

DIRECTIONS

MEATLOAF
Preheat the oven to 325 degrees F (165 degrees C. Melt butter in an oven-safe skillet over medium-high heat. Stir in mushrooms and a pinch of salt; cook and stir until mushrooms begin to brown, about 5 minutes. Stir in fresh rosemary. Add flour and stir to coat the mushrooms; cook and stir for about 3 minutes. Whisk in beef broth, 1/2 cup at a time, whisking constantly to prevent lumps. Turn heat to high and bring the sauce to a simmer. Simmer a few minutes until sauce starts to thicken. Season with salt and pepper to taste.

Remove from heat and stir in heavy cream.
Slide prepared meatloaf into the sauce. Spoon sauce over the top of the meatloaf. Bake in the preheated oven until no longer pink in the center, about 1 1/2 hours. An instant-read thermometer inserted into the center should read at least 160 degrees F (70 degrees C).

Remove pan from the oven and gently remove meatloaf to a serving platter. Skim off any extra fat from the surface of the sauce.
Bring the sauce to a boil over medium-high heat to reduce until thick, about 5 minutes.


GREEN PEAS VEGETABLE SALAD:

Place the saucepan on the gas stove.
Switch on the gas stove.
Add sugar. (1 cup) (Use sugar box + measuring cup).
Add oil. (1/4 cup).
Add vinegar. (1/2 cup).
Add salt. (1 tsp).
Add pepper. (1/2 tsp).
Mix it well with whisk.
Boil for few minutes. (Show the msg + boiling + vapors animation).
Switch off the gas stove.
Cool the sauce completely in pan. (Show the msg let cool completely).
In a large bowl add chopped onion. (1 cup).
Add chopped celery. (1 cup).
Add chopped green pepper. (1 cup).
Add pimientos. (2 oz).
Add corn. (11 oz).
Add green peas. (15 oz).
Add diced cheddar cheese. (1/2 cup).
Then pour cooled sauce over vegetable bowl.
Mix it well with spatula.
Place the bowl in the fridge for 1 hour. (Show the msg cool for 1 hrs).
Remove salad bowl from the fridge.
Place the salad in serving bowl using spatula.
Your salad is ready.


BAKED POTATOES

Set the oven temperature to 375°.
Place the 3 large potatoes in baking sheet one by one. (Baking sheet with foil).
 Then brush the potatoes with olive oil. Using cooking brush.
Sprinkle the salt over potatoes.
Then turn the potato and again brush the potatoes with olive oil.
Sprinkle the salt over potatoes.
then place the baking sheet in the oven and bake for 60 minutes. (Show the countdown).
Then remove the baking sheet from the oven and cool for 10 minutes. (Show the countdown). (Show the baking sheet little big with potato).
Then show the msg reduces oven temperature to 350°, set the temperature to 350.
Then cut the baked potatoes in half using a knife.
Using a scoop or spoon, remove the pulp from the potatoes and place into a large bowl.
Then add sour cream into a potato bowl. (1/2 cup).
Add milk. (1/4 cup).
Add butter. (2 tbsps).
Add chopped basil. (1/4 cup).
Add chopped parsley. (1/4 cup).
Add chopped green onions. (1/2 cup)
Add minced garlic cloves. (1 tsp)
Mix it together well with wooden spoon.
Then coat insides of potato shells with cooking spray.
Using a spoon, place the potato mixture evenly into potato shells.
Then sprinkle evenly chopped tomato over potato shells. (Using spoon.).
Then sprinkle evenly shredded cheese over tomato. (Using spoon).
Then place the baking sheet in the oven and bake for 10 minutes. (Show the countdown). 
Until cheese is melted, remove the baking sheet from the oven.
Then place the baked potato one by one in plate.
Place the blue cheese sauce bowl in serving plate.
Your baked potatoes are ready.


CRANBERRY SAUCE

Place the saucepot on the gas stove.
Switch on the gas stove.
Add cranberries in the saucepot. (4 Cups).
Add granulated sugar. (2 cups).
Add water. (1/3 cup).
Stir it well with wooden spoon.
Set the temperature on medium heat.
Bring the mixture to a boil. (Show the msg + boiling animation).
Set the temperature on low heat.
Add allspice in the saucepot. (1/2 teaspoon). (use spoon)
Stir it well with wooden spoon.
Simmer for 7 minutes. (Show the countdown). (Show the vapors+ boiling animation).
Then add orange juice. (1 orange juice).
Then add orange zest. (1 orange zest).
Stir it well with wooden spoon.
Switch off the gas stove.
Then shows the msg (allow to cool.).
Then place the cranberry sauce into serving bowl. (Using wooden spoon). (serving bowl with plate).
Then sprinkle some lemon zest over sauce.
Place the cranberries on plate.
Your cranberry sauce is ready.

" },
{ "gen_lbl_sesame", "Sesame" },
{ "gen_lbl_greenpepper", "Green Paprika" },
{ "gen_lbl_cheddar", "Cheddar" },
{ "gen_lbl_juiceapple", "Apple Juice" },
{ "mcp_txt_xmasturkey_part03", "The stuffing is neraly finished. Way to go!\r" },
{ "mcr_hdr_gamepaused", "Game Paused" },
{ "mrd_txt_cherrycupcake", @"INGREDIENTS:

1 stick unsalted butter, at room temperature
1/2 cup granulated sugar
2 eggs
scant 3/4 cup self-rising flour
1/3 lemon zest
1/2 cup milk
1 small bowl cherry stuffing
1 oz marzipan, finely grated
1/2 tablespoon salt

For decoration:
1 small bowl with whipped cream
1 2/3 cup confectioner’s sugar, sifted
6 glace cherries


INSTRUCTIONS:

Prepare a 6 cup cupcake pan with paper liners and preheat the oven to 350 F.
Beat the eggs, one at a time, and then add the butter and sugar. Mix all together in a bowl. Add milk and salt, then sift the flour and a little bit of baking powder into the mixture and fold it in. Mix all with an electric mixer.

Spoon small dollops of the mixture into the paper liners. Add some of the cherry stuffing and sprinkle some marzipan over. Top with the remaining mixture. Bake in the preheated oven for about 18 minutes until the cakes are risen and golden and a skewer, inserted in the center, comes out clean. Transfer to a wire rack for cooling.

For decoration, beat the cream and sugar then top up the cupcakes with a layer of cream. Add some of the cherry stuffing on top of it. Add a glace cherry for better effect.
" },
{ "pg_txt_disablemarker", "Would you like to deactivate the guide markers? You can enable and disable them in the options anytime." },
{ "gen_lbl_raspberries", "Raspberries" },
{ "gen_lbl_spaghetti_part01", "Cut the vegetables" },
{ "mcr_txt_final_2star_xmaspudding", "Yum! Your Christmas Pudding looks great." },
{ "gen_lbl_turkeygiblets", "Turkey Giblets Stock" },
{ "mro_txt_chickenlasagne", "Time for a real Italian supper. Let's make some lasagna!" },
{ "gen_lbl_spoon", "Spoon" },
{ "gen_lbl_risotto_part04", "Decorate and serve" },
{ "gen_lbl_buttermilk", "Butter Milk" },
{ "gen_lbl_pizza", "Pizza" },
{ "gen_lbl_tabasco", "Tabasco" },
{ "gen_lbl_risotto_part03", "Mix the ingredients" },
{ "mcp_txt_gelato_part01", @"Preparing some vanilla ice cream will do the job" },
{ "gen_lbl_peppercayenne", "*Cayenne Pepper*" },
{ "gen_lbl_celery", "Celery" },
{ "gen_lbl_gelato", "Gelato" },
{ "gen_lbl_milk", "Milk" },
{ "gen_lbl_bbqchicken", "BBQ Chicken Sandwich" },
{ "gen_lbl_banana", "Banana" },
{ "mro_txt_jamrolypoly", "Rolling this sweet cake is lots of fun! Let's do it together!" },
{ "mcp_txt_macaroons_part03", @"One last dough to make, incredible job so far!" },
{ "mcr_txt_final_1star_macaroons", "Well done, you have finished cooking \r{x}" },
{ "gen_lbl_creamoftartar", "Cream of tartar" },
{ "gen_lbl_coffee", "Coffee" },
{ "mcp_txt_risotto_part02", @"Wonderful! It's time to cook the rice for our risotto." },
{ "mcp_txt_xmaspudding_part03", "Now we need to cook our pudding. Watch out, it's hot!\r" },
{ "gen_lbl_plasticwrap", "Plastic Wrap" },
{ "mcp_txt_quesadillas_part02", @"Perfect, now we need to prepare and fill the tortillas." },
{ "gen_lbl_vinegarwhite", "White Vinegar" },
{ "mcp_txt_keylimepie_part01", "We start with preparing the pie crust!" },
{ "mcp_txt_sugarcookies_part03", @"Hope you didn't snack to much of the dough... let's bake the rest." },
{ "gen_lbl_strawberryflavour", "Strawberry Flavour" },
{ "mcr_txt_final_3star_cherrycupcake", "Fantastic job, you perfected cooking \r{x}" },
{ "gen_lbl_gingerbreadhouse_part04", "Decorate the house" },
{ "mrd_txt_xmasturkey", @"INGREDIENTS:

1 (18 pound) whole turkey 
½ cup unsalted butter, softened 
5 large celery stalks, chopped 
1 large onion, chopped 
1 teaspoon dried thyme 
3/4 teaspoon salt 
pepper 
1 1/2 quarts turkey stock 
14 1/2 ounces chicken broth 
2 loafs (16 ounces each) sliced firm white bread, lightly toasted and cut into 1/2-inch cubes 
loosely packed fresh parsley leaves, chopped 

INSTRUCTIONS:

Preheat oven to 165 degrees C in 12-inch skillet, melt margarine or butter over medium heat. Add celery and onion, and cook 15 minutes or until tender, stirring occasionally. Stir in thyme, salt, pepper, chicken broth, and 1/2 cup water; remove skillet from heat. Place bread cubes in very large bowl. Add celery mixture and parsley; toss to mix well.

Remove the turkey neck and giblets, rinse the turkey, and pat dry with paper towels. Place the turkey, breast side up, on a rack in the roasting pan. Loosely fill the body cavity with stuffing. Rub the skin with the softened butter, and season with salt and pepper. Position an aluminum foil tent over the turkey. 

Place turkey in the oven, and pour 2 cups turkey stock into the bottom of the roasting pan. Baste all over every 30 minutes with the juices on the bottom of the pan. Whenever the drippings evaporate, add stock to moisten them, about 1 to 2 cups at a time. Remove aluminum foil after 2 1/2 hours. Roast until a meat thermometer inserted in the meaty part of the thigh reads 180 degrees F (80 degrees C), about 4 hours. 

Transfer the turkey to a large serving platter, and let it stand for at least 20 to 30 minutes before carving." },
{ "gen_lbl_tupperbox", "Tupperbox" },
{ "gen_lbl_oven", "Oven" },
{ "mcr_txt_final_3star_dipsandnachos", "These are the best Nachos I have ever seen!" },
{ "mcp_txt_brownies_part03", @"Now we need to bake our brownies. Isn't this all very easy?" },
{ "mcr_txt_final_1star_pizzatricolore", "Good job! You made Pizza Tricolore!" },
{ "gen_lbl_guacamole", "Guacamole" },
{ "mcp_txt_risotto_part04", @"Nearly finished, now we only have to serve the risotto." },
{ "gen_lbl_xmasturkey_part03", @"Finalize the stuffing
" },
{ "mcr_txt_final_1star_californiarolls", "Well done, you have finished cooking \r{x}" },
{ "mcr_txt_final_1star_gelato", "Good job! You made gelato!" },
{ "gen_lbl_servingglass", "Serving Glass" },
{ "mm_btn_moregames", "More Games" },
{ "gen_lbl_chickenlasagne_part01", "Prepare sauce" },
{ "mcp_txt_pinatacookies_part04", @"It's time to disclose the cookies's secret and make them ready to eat!" },
{ "mcp_txt_xmasdoughnuts_part03", "Let's add some colour to our cookies!\r" },
{ "mrd_txt_xmaspudding", @"INGREDIENTS:

For Vanilla Custard:
6 egg yolks
100 gram sugar 
230 ml milk
230 ml  cream
1 vanilla pod

For Pudding:
500 grams currants
500 grams raisins
500 grams golden raisins
500 grams bread crumbs
500 grams brown sugar
250 grams suet
120 grams mixed peel
120 grams glace cherries, 
chopped
120 grams almonds, 
chopped
Water

Grated rind of 1 lemon
Grated rind of 1 orange
1 carrot, grated
1 apple, grated
1 tbsp flour
1 tsp mixed spice
6 eggs
300 ml Guinness
A pinch of salt
A knob of butter for greasing
Holly sprig for decoration
Fruits for decoration

INSTRUCTIONS:

To make vanilla custard, add milk, cream and vanilla pod with pulp in a saucepan and allow it come to a slow simmer over medium heat and then immediately remove it from heat. In a bowl add egg yolks, sugar and mix together with the whisk, blending well until the mixture turns pale yellow in color. While continuing to whisk egg yolks and sugar, slowly pour hot milk mixture over egg yolks mixture, whisking constantly. Add egg mixture back to the milk and mix together gently without creating foam. Place mixture over a medium heat and continue to cook until the mixture begins to thickens, stirring constantly (do not allow custard to boil, as it might curdle). 

Remove custard from the heat and immediately pour it through a sieve and strain. To make pudding batter, in a large bowl add raisins, golden raisins, currants, bread crumbs, suet, brown sugar, mixed peel, grated carrot, glace cherries, grated lemon rind, grated orange rind, chopped almonds, mixed spice, flour, grated apple and the pinch of salt and  mix together well. Crack all six eggs into a bowl and beat them lightly with your fork. Then pour beaten eggs and guinness over dry mix and combine well with your hands or wooden spoon.
To cook pudding, coat inside of the pudding bowl with the knob of butter. 

Put pudding batter into the bowl, pressing it down lightly and giving a final pat to make it level. Place circular piece of parchment paper over the batter, gently press it down and around the edges, put a large square of tin foil over the top of bowl and tie securely with string. Place pudding bowl into the saucepan and pour in enough water to fill up to three quarters making a Bain Marie, which means a water bath, or to cook by water. Place saucepan onto a high heat and bring the water to a boil. Once the water is boiled, reduce heat to low and cook the pudding for 4 to 5 hours (Make sure you check the water level frequently so it never boils dry). 

Once the pudding is cooked, remove pudding from the water and cool completely. Take off tin foil and sheet of parchment paper from the bowl. Run knife around edge of pudding to loosen. Place a serving plate on top of the bowl and invert onto a serving plate. Pour vanilla custard over the pudding and decorate with fresh holly sprig. Your Christmas pudding is now ready to serve!" },
{ "mcp_txt_chilliconcarne_part04", @"The chili is nearly finished. Just some more decoration." },
{ "mcp_txt_xmasdoughnuts_part02", "Now we cut out and bake the doughnuts. Let´s go!\r" },
{ "gen_lbl_brush", "Brush" },
{ "gen_lbl_platesmall", "Small Plate" },
{ "time_seconds", "Seconds" },
{ "mcp_txt_quesadillas_part03", @"Hm, looks tasty already! Lets cook it!" },
{ "mgo_btn_guideon", "Marker On" },
{ "gen_lbl_platemedium", "Medium Plate" },
{ "mcr_txt_final_2star_spaghetti", "Yum! Your spaghetti looks great." },
{ "gen_lbl_frostingyellow", "Yellow Frosting" },
{ "mcr_txt_final_3star_gingerbreadhouse", "Delish! You mastered the art of Gingerbread House!" },
{ "gen_lbl_keylimefilling", "Key Lime Filling" },
{ "gen_lbl_fruitsmoothie_part04", "Mixed fruit smoothie" },
{ "gen_lbl_chocolatechips", "Chocolate Chips" },
{ "gen_lbl_macaroons_part01", "Strawberry Macaroons" },
{ "gen_txt_xmasbiscuits", "I love cookies. Especially in christmas time. What about you?" },
{ "gen_lbl_bolognesesauce", "Bolognese Sauce" },
{ "gen_lbl_saltbakingpowder", "Salt + Baking Powder" },
{ "mcr_txt_final_2star_keylimepie", "Great job, you have finished making \r{x}" },
{ "gen_lbl_flour", "Flour" },
{ "gen_lbl_honey", "Honey" },
{ "gen_lbl_dicedcheddar", "Diced Cheddar" },
{ "gen_lbl_vinegarmixture", "Vinegar Mixture" },
{ "mcr_txt_final_3star_redvelvetcake", "Fantastic job, you perfected cooking \r{x}" },
{ "mm_btn_start", "Start" },
{ "gen_lbl_knife", "Knife" },
{ "gen_lbl_dipsandnachos_part04", "Decorate and serve" },
{ "gen_lbl_water", "Water" },
{ "gen_lbl_guiness", "Guinnes" },
{ "mrd_txt_bbqchicken", @"INGREDIENTS:

2 tbsp unsalted butter 
1/2 cup Onion, minced 
1 cup Ketchup 
2 tbsp Soya sauce 
1/2 tsp Tabasco sauce (or more to taste)
4 boneless Chicken breasts 
4 large Sandwich buns 
Olive oil 
Salt and pepper 
2 tbsp Lemon juice


INSTRUCTIONS:

In medium saucepan over medium heat, melt butter. Add onion and cook until soft, 3-5 minutes, stirring occasionally. Add remaining sauce ingredients, stir and cook for 5 minutes. 

Turn heat to low. Brush chicken with oil, and season with salt and pepper. Grill over direct medium heat. Grill chicken 8-10 minutes or until no longer pink in the middle. Turn once. Remove from grill and let rest for 5 minutes. 

Shred chicken or slice thinly and add to sauce, stir and heat through. Grill rolls if desired, until lightly toasted; 30-60 seconds. Now place the barbecue mix in-between the buns and serve the delicious barbecue chicken sandwich." + "\n" },
{ "gen_lbl_churros", "Churros" },
{ "mcr_txt_final_3star_xmasdinner", "Delish! You mastered the art of Christmas Dinner!" },
{ "mcp_txt_enchiladas_part03", @"I love the next part! Wrap the enchiladas." },
{ "gen_lbl_xmasbiscuits_part01", @"Mix the ingredients
" },
{ "gen_lbl_tiramisu_part04", "Serve tiramisu" },
{ "mcr_txt_part_3star_02", "This looks perfect, incredible work!" },
{ "gen_lbl_saladdressing", "Salad Dressing" },
{ "gen_lbl_xmaspudding_part01", @"Prepare vanilla custard
" },
{ "gen_lbl_groundpistachios", "Ground Pistachios" },
{ "mcp_txt_brownies_part02", @"Now we need to mix everything together." },
{ "gen_lbl_whitewine", "White Wine" },
{ "gen_lbl_bowlmedium", "Medium Bowl" },
{ "gen_lbl_sugarcookies_part02", "Stamp out cookies" },
{ "mcr_txt_final_1star_gingerbreadhouse", "Good job! You made a Gingerbread House." },
{ "gen_lbl_bananaflavour", "Banana Flavour" },
{ "gen_lbl_vanillaicecream_part03", "Ready to freeze" },
{ "mgo_btn_english__united_states_", "US English" },
{ "mcp_txt_brownies_part01", @"The right chocolate mixture is key to brownies. Let's make it first!" },
{ "mcp_txt_californiarolls_part03", @"All is prepared, let's make the sushi!" },
{ "mcr_txt_totalscore", "Total Score" },
{ "mcp_txt_xmasbiscuits_part01", "First, we have to mix all the ingredients!\r" },
{ "mcp_txt_tiramisu_part03", @"Wonderful, now we combine the mascarpone with cookies." },
{ "gen_lbl_tiramisu_part03", "Prepare tiramisu" },
{ "gen_lbl_steakpieces", "Steak Pieces" },
{ "mcp_txt_keylimepie_part03", @"We are nearly done. We only need to prepare the cream topping." },
{ "gen_lbl_christmasbowl", "Christmas Bowl" },
{ "mro_txt_macaroons", "I am in a mood for sweets... how about baking delicious Macaroons?" },
{ "gen_lbl_chocolatebarwhite", "White Cocolate" },
{ "time_minute", "minute" },
{ "mrs_lbl_buy", "Buy" },
{ "mrd_txt_fruitsmoothie", @"INGREDIENTS:

Peach Smoothie
1 Peach
1 Mango
1 cup orange juice
1 cup soy milk

Berry Smoothie
1 cup raspberries
1 cup red grapes
1 cup vanilla yogurt
1 cup cherry juice
1 tablespoon sugar

Mixed Fruit Smoothie
1 cup strawberries
1 banana
1 kiwi
1 cup low-fat strawberry yogurt
1 cup apple juice


INSTRUCTIONS:

Peel and dice the fruit as needed. Then combine all ingredients in a blender and blend until smooth or to desired consistency. Then serve in glass and decorate with straw and cocktail umbrella!
You may add some sliced fruits from the recipe to the glass for better effect." },
{ "gen_lbl_churros_part02", "Prepare the ingredients" },
{ "gen_lbl_mango", "Mango" },
{ "gen_lbl_cucumber", "Cucumber" },
{ "gen_lbl_fruitsmoothie_part03", "Berry smoothie" },
{ "gen_lbl_powderedsugar", "Powdered Sugar " },
{ "gen_lbl_mixedfruitsmoothie", "Mixed Fruit Smoothie" },
{ "gen_lbl_salsa", "Salsa" },
{ "gen_lbl_vanillaicecream_part02", "Stir the mix" },
{ "gen_lbl_enchiladas_part02", "Mix the sauce" },
{ "mcr_txt_final_3star_pizzatricolore", "Delish! You mastered the art of pizzatricolore!" },
{ "gen_lbl_sandwichbuns", "Sandwich Buns" },
{ "gen_lbl_redvelvetcake_part03", "Bake the cake" },
{ "mcp_txt_macaroons_part04", @"Those macaroons will turn out delicious! Let's bake them now!" },
{ "gen_lbl_xmasdoughnuts_part01", @"Prepare the dough

" },
{ "mro_txt_chocolatemoussecake", "Want to know how to make Chocolate Mousse Cake?  Let me show you!" },
{ "gen_lbl_icecreamliquid", "Liquid Ice Cream" },
{ "mro_txt_churros", "Churros con chocolate are traditional mexican sweets!" },
{ "gen_lbl_garlicpowder", "Garlic Powder" },
{ "mro_txt_brownies", "Making Brownies is very easy, let's try it out!" },
{ "mcr_txt_final_1star_xmaspudding", "Good job! You made Christmas Pudding." },
{ "gen_lbl_crustunbaked", "Unbaked Crust " },
{ "mro_txt_enchiladas", "Making Enchiladas is so much fun!" },
{ "mcr_txt_final_3star_churros", "Delish! You mastered the art of Churros!" },
{ "gen_lbl_whisk", "Whisk" },
{ "gen_lbl_churros_part03", "Create the Churros" },
{ "gen_lbl_cinnamon", "Cinnamon" },
{ "gen_lbl_limeslice", "Lime Slice" },
{ "mcp_txt_fruitsmoothie_part01", @"Wohoo, lots of fruits to cut for those smoothies. Be careful!" },
{ "gen_lbl_keylimepie_part01", "Prepare pie crust" },
{ "gen_lbl_jamrolypoly_part04", "Decorate and serve" },
{ "gen_lbl_yellowchili", "Yellow Chili" },
{ "gen_lbl_tartpan", "Tart Pan" },
{ "mcr_txt_final_1star_vanillaicecream", "Well done, you have finished cooking \r{x}" },
{ "gen_btn_yes", "Yes" },
{ "mcp_txt_chickenlasagne_part02", "Ok, now fold the filling into the lasagna noodles. " },
{ "gen_lbl_gelato_part02", "Mix and freeze" },
{ "mcp_txt_pinatacookies_part02", @"Now to the secret part - add some colors to the dough!" },
{ "mcr_txt_final_2star_redvelvetcake", "Great job, you have finished making \r{x}" },
{ "gen_lbl_chocolatemoussecake_part04", "Decorate and serve" },
{ "gen_lbl_gelato_part04", "Decorate and serve" },
{ "gen_lbl_norisheet", "Nori Sheet " },
{ "gen_lbl_cumin", "Ground Cumin" },
{ "gen_lbl_gratedapples", "Grated Apples" },
{ "mcp_btn_recipes", "Recipes" },
{ "gen_lbl_xmaspudding_part02", @"Prepare the filling
" },
{ "mro_txt_redvelvetcake", "Now a real challenge – let’s bake a delicious cake together!" },
{ "mgo_btn_soundon", "Sound on" },
{ "mcp_txt_enchiladas_part02", @"Spice up your enchilada sauce" },
{ "mcp_txt_keylimepie_part04", @"Now comes the fun part - decorating our pie!" },
{ "gen_lbl_blender", "Blender" },
{ "gen_lbl_bacon", "Bacon" },
{ "gen_lbl_kidneybeans", "Kidney Beans" },
{ "gen_lbl_pizzatricolore", "Pizza Tricolore" },
{ "mcp_txt_pinatacookies_part03", @"Great, how colorful! Now let's go on and bake the cookies." },
{ "mcr_txt_final_3star_brownies", "Fantastic job, you perfected cooking \r{x}" },
{ "gen_lbl_sushiroll", "Sushi Roll" },
{ "gen_lbl_chili", "Chili" },
{ "gen_lbl_cupcaketray", "Cupcake Tray" },
{ "mcr_txt_final_2star_macaroons", "Great job, you have finished making \r{x}" },
{ "gen_lbl_pasta", "Pasta" },
{ "gen_lbl_spout", "Spout" },
{ "gen_lbl_jamrolypoly_part01", "Make the jam" },
{ "gen_lbl_cherrycupcake_part03", "Prepare baking" },
{ "gen_lbl_frostingblue", "Blue Frosting" },
{ "gen_lbl_spinach", "Spinach" },
{ "mrd_txt_xmasbiscuits", @"INGREDIENTS

175g butter, softened
100g caster sugar
1 medium egg yolk
250g plain flour
50g royal icing sugar, made up as instructed
Silver balls

INSTRUCTIONS:

Beat the butter and sugar until creamy. Beat in the egg yolk and add the flour and mix to a smooth dough. Gather together with your hands, wrap in clingfilm and chill for 30 mins.

Preheat the oven to 180°C/ 160°C fan/gas mark 4. Line two baking trays with baking paper.

Roll out the dough between two sheets of clingfilm to the thickness of a £2 coin. Cut out into stars or trees or just rounds and put on the baking trays, leaving a small gap around the biscuits. If they are to be hung on the tree make a small hole for a ribbon.

Bake for 15 mins, leave for 10 mins and then cool on a wire tray. Pipe or drizzle some icing onto the biscuits and decorate with silver balls. Allow the icing to set before storing. You can now also tie the ribbons if desired." },
{ "mcp_txt_pizzatricolore_part02", @"You will need a little more time to make this special dough." },
{ "mcp_txt_xmasdinner_part01", "We have a lot of work to do. Let's begin with a juicy meatloaf!\r" },
{ "gen_lbl_soda", "Baking Soda" },
{ "mcp_txt_xmasturkey_part02", "Now we can mix everything together!\r" },
{ "gen_lbl_spatula", "Spatula" },
{ "gen_lbl_suet", "Suet" },
{ "mcp_txt_xmasturkey_part04", "Now we only need to stuff and roast the turkey. It'll be so delicious!\r" },
{ "mcs_hdr_selectcookbook", "Select a Cookbook" },
{ "gen_lbl_sandwichbun", "Sandwich Bun " },
{ "gen_lbl_crabsticks", "Crab Sticks" },
{ "gen_lbl_cakebase", "Cake Base" },
{ "mgo_btn_credits", "Credits" },
{ "gen_lbl_pinatacookies", "Pinata cookies" },
{ "gen_lbl_xmaspudding_part03", @"Cook the pudding
" },
{ "gen_lbl_redvelvetcake", "Red Velvet Cake" },
{ "gen_lbl_montereyjackcheese", "Monterey Jack Cheese" },
{ "gen_lbl_cup", "Cup" },
{ "mcp_txt_pinatacookies_part01", @"Ok, first we need to prepare the dough." },
{ "gen_lbl_housewallcutter", "House Wall Cutter" },
{ "gen_lbl_casseroleporcelain", "Casserole Procelain" },
{ "gen_lbl_onion", "Onion" },
{ "gen_lbl_casseroleprocelain", "Casserole" },
{ "mcr_txt_final_1star_xmasdoughnuts", "Good job! You made Christmas Doughnuts." },
{ "gen_lbl_mixedsandwichcookies", "Mixed Cookie Sandwiches" },
{ "mgo_btn_soundoff", "Sound off" },
{ "gen_lbl_cupcakedough", "Cupcake Dough" },
{ "gen_lbl_mushrooms", "Mushrooms" },
{ "mrd_txt_keylimepie", @"INGREDIENTS:

For Crust:
1 1/4 cup graham cracker crumbs 
2 tbsps granulated white sugar 
6 tbsps unsalted butter, melted
Vegetable cooking spray

For Filling:
Yolks from 3 large eggs
1 1/4 cups sweetened condensed milk
1/2 cup key lime juice
2 tsp grated lime zest

For Topping:
1 cup whipped cream
2 Tbsp granulated white sugar
Lemon for decoration, sliced


INSTRUCTIONS:

Preheat the oven to 350°F (190°C). Lightly coat a pie pan with non-stick vegetable spray. To prepare the graham cracker crust, mix the graham cracker crumbs, the sugar, and the melted butter together. Press the mixture firmly into a tart pan. Place in the oven and bake for 20 mins or until brown. Remove from the oven and let cool. 

To prepare the key lime filling, beat the egg yolks in a bowl until pale and fluffy. Gradually add in the condensed milk, beat until light and fluffy, and then beat in the lime juice and lime zest.

Pour the filling into the crust and bake for about 15 mins or until the filling has set. Remove from the oven and place on a wire rack to cool completely. Cover and refrigerate for several hrs or overnight. Beat the whipped cream and sugar in a bowl until stiff peaks form and pipe or spoon the whipped cream onto the top of the key lime pie. Decorate with a slice of lemon and serve, chilled." },
{ "gen_lbl_cherrymixture", "Cherry Mixture" },
{ "gen_lbl_cocoa", "Cocoa" },
{ "gen_lbl_turkeystuffing", "Turkey Stuffing" },
{ "gen_lbl_homemadepizza_part02", "Marinate the chicken" },
{ "gen_lbl_spoonsmall", "Spoon" },
{ "gen_lbl_pizzatricolore_part04", "Bake the pizza" },
{ "mcp_btn_restart", "Restart" },
{ "gen_lbl_spaghetti_part02", "Make the sauce" },
{ "mcr_txt_final_1star_xmasbiscuits", "Good job! You made Christmas Biscuits!" },
{ "mcr_txt_final_1star_fruitsmoothie", "Well done, you have finished cooking \r{x}" },
{ "gen_lbl_strawberries", "Strawberries" },
{ "gen_lbl_cinnamonsugarmix", "Cinnamon Sugar Mix" },
{ "mcp_txt_cherrycupcake_part01", @"First, we have to prepare the cherry mix. It's easy!" },
{ "gen_lbl_vanillaicecream_part01", "Prepare the milk" },
{ "gen_lbl_bbqchicken_part03", "Prepare the sauce" },
{ "mcp_txt_cherrycupcake_part03", @"Next, we need to put everything into the cupcake tray." },
{ "mcp_txt_pizzatricolore_part04", @"Great! You can start to decorate the pizza now!" },
{ "mcr_txt_final_1star_cherrycupcake", "Well done, you have finished cooking \r{x}" },
{ "mcp_txt_chickenlasagne_part01", @"A good lasagna needs a tasty filling! Let's prepare it!" },
{ "gen_lbl_chilipowder", "Chili Powder" },
{ "gen_lbl_keylimepie", "Key Lime Pie" },
{ "gen_lbl_peachsmoothie", "Peach Smoothie" },
{ "gen_lbl_straw", "Straw" },
{ "mcr_txt_final_2star_vanillaicecream", "Great job, you have finished making \r{x}" },
{ "gen_lbl_glacecherries", "Glace Cherries" },
{ "gen_lbl_greencandy", "Green Candy" },
{ "mcp_txt_keylimepie_part02", @"Now we make a delicious filling for our pie and bake it!" },
{ "gen_lbl_macaroons", "Macaroons" },
{ "gen_lbl_pickledginger", "Pickled Ginger" },
{ "gen_lbl_vinegarrice", "Rice Vinegar" },
{ "gen_lbl_sugarcookies_part03", "Bake the cookies" },
{ "gen_lbl_almondextract", "Almond Extract" },
{ "gen_lbl_cuttingboard", "Cutting Board" },
{ "gen_lbl_kiwislices", "Kiwi Slices" },
{ "gen_lbl_pepperred", "Red Pepper" },
{ "gen_lbl_macaroons_part03", "Chocolate Macaroons" },
{ "gen_lbl_redvelvetcake_part04", "Decorate the cake" },
{ "gen_lbl_xmasdinner_part04", @"Decorate and serve
" },
{ "mro_txt_dipsandnachos", "Great for every Party: Dips and Nachos!" },
{ "gen_lbl_chickenlasagne_part03", "Serve lasagna" },
{ "gen_lbl_rollingpin", "Rolling Pin" },
{ "mro_txt_californiarolls", "Yummy, sushi is one of my favorites. Let's make some!" },
{ "mro_txt_gingerbreadhouse", "Christmas is so much fun, my grandma showed me how to make a Gingerbread House." },
{ "mcp_txt_dipsandnachos_part01", "Guacamole originated with the Aztecs in Mexico!" },
{ "gen_lbl_pan", "Pan" },
{ "gen_lbl_ginger", "Ginger" },
{ "mrd_txt_californiarolls", @"INGREDIENTS:

For the Rice
6 Tbsp rice vinegar
2 Tbsp sugar
2 tsp salt
550g sushi rice
1l water

For the Sushi Nori
1 large cucumber
3 avocados
Fresh lemon juice
Surimi sticks
Wasabi
Soy sauce
Pickled ginger
Roasted sesame seeds

For the White Sauce
120ml mayonnaise
120ml sour cream
1/2 packet taco seasoning
4 Tbsp coriander leaves


INSTRUCTIONS:

In a small saucepan over medium heat, combine rice vinegar, sugar, and salt. Heat mixture until sugar dissolves. Remove from heat and set aside. Soak rice for 30 min, drain, and transfer to a heavy pot or rice cooker. Add 4 cups of water and bring to a boil, then reduce to a light simmer, covering with a tight-fitting lid. Simmer for 15 min. Turn off heat and let rest for 15 min. Transfer to a large bowl and cut gently with a spatula to loosen rice (do not stir as this will crush the grains). Sprinkle cooled vinegar mixture over the rice, mixing gently.

Wash, peel, and seed cucumber. Cut the avocados in half lengthwise, remove the pit, and cut avocado into thin strips. Sprinkle avocado with lemon juice to prevent discoloration. Cut surimi sticks in half lengthwise.

Lay a bamboo sushi mat on a cutting board. Place a sheet of nori on a piece of plastic wrap. Spread a thin layer of rice over 3/4 of the nori and sprinkle with sesame seeds. Put the nori on the sushi mat, then arrange strips of avocado and cucumber along the center of the rice, topping with surimi. Gently roll the mat up and over the filling, then roll again more firmly until a sushi roll is formed. Rub some cold water on the edge of the nori and roll until sealed. With a sharp knife, cut the rolls into 6-8 pieces. Arrange on a serving platter with wasabi, soy sauce, and pickled ginger.



" },
{ "mcp_txt_gingerbreadhouse_part02", @"Ok, let's bake everything and fit together the single parts of the house. " },
{ "gen_lbl_lemonzest", "Lemon Zest" },
{ "mcr_txt_final_2star_gingerbreadhouse", "Yum! Your Gingerbread House looks great." },
{ "mro_txt_keylimepie", "Let me teach you how to make a delicious Key Lime Pie!" },
{ "mcr_txt_final_1star_bbqchicken", "Well done, you have finished cooking \r{x}" },
{ "gen_lbl_cocktailumbrella", "Cocktail Umbrellas" },
{ "gen_lbl_saffron", "Saffron" },
{ "gen_lbl_quesadillas_part04", "Serve quesadilla" },
{ "gen_lbl_sugarcookies", "Sugar Cookies" },
{ "gen_lbl_chicken", "Chicken" },
{ "mcr_txt_final_1star_keylimepie", "Well done, you have finished cooking \r{x}" },
{ "gen_lbl_cakepan", "Cake Pan" },
{ "gen_lbl_gingerbreadhouse", "Gingerbread House" },
{ "mcr_txt_final_2star_risotto", "Yum! Your risotto looks great." },
{ "mcp_txt_gelato_part02", @"It is nearly ready to freeze it, we have to mix it through a bit. " },
{ "mcp_txt_gelato_part03", @"Gelato needs some sweet deco, let's dice some cookies!" },
{ "mcp_txt_enchiladas_part04", @"Let´s make the enchiladas ready to bake." },
{ "gen_lbl_potatoesbaked", "Baked Potatoes" },
{ "gen_lbl_yoghurtvanilla", "Vanilla Yoghurt" },
{ "mcp_txt_chilliconcarne_part03", @"Let´s add some spice to our chili!" },
{ "gen_lbl_yoghurtstrawberry", "Strawberry Joghurt" },
{ "gen_lbl_tomatoes", "Tomatoes" },
{ "gen_lbl_chilliconcarne_part04", "Decorate and serve" },
{ "gen_lbl_cherrycupcake_part02", "Make cupcake dough" },
{ "gen_lbl_risotto_part01", "Prepare ingredients" },
{ "mcr_txt_final_2star_californiarolls", "Great job, you have finished making \r{x}" },
{ "gen_lbl_beateneggwhites", "Beaten Egg Whites" },
{ "gen_lbl_cranberrysauce", "Cranberry Sauce" },
{ "mrd_txt_gelato", @"INGREDIENTS:

2 egg yolks
1 cup sugar
1½ cups milk
2 cups heavy whipping cream
1 tsp pure vanilla extract
1 cup crushed chocolate cookies
1 cup crushed walnuts
1 tsp chocolate syrup
1 tsp pineapple pulp
whipped cream
cherries


INSTRUCTIONS:

In a large bowl add milk,egg yolks,vanilla extract, and sugar and mix it well. Add heavy whipping cream, mix it well again. Pour the ice cream mixture into donvier ice cream maker and turn handle 3 times every 2-3 minutes. 

Transfer the ice cream into container. Place the container in a refrigerator to freeze. Scoop some ice cream into a serving glass and garnished with chocolate syrup, crushed walnuts, crushed chocolate cookies, pineapple pulp, whipped cream. Place a cherry on top. Your gelato sundae is ready." },
{ "gen_lbl_wasabi", "Wasabi" },
{ "mcp_txt_bbqchicken_part02", @"Hmmm, the meat looks tasty already. Be careful when cooking it!" },
{ "gen_lbl_milanocookiebrown", "Brown Milano Cookie" },
{ "gen_lbl_churros_part01", "Prepare the dough" },
{ "mcr_txt_final_3star_tiramisu", "Delish! You mastered the art of tiramisu!" },
{ "mcr_txt_final_2star_pizzatricolore", "Yum! Your Pizza looks great." },
{ "gen_lbl_xmaspudding_part04", @"Decorate and serve
" },
{ "gen_lbl_eggyolk", "Egg Yolk" },
{ "mcp_btn_menu", "Menu" },
{ "gen_lbl_board", "Cutting Board" },
{ "mcp_txt_cherrycupcake_part04", @"Finally, we only need to bake the cupkaces and add the topping!" },
{ "mcr_txt_final_2star_tiramisu", "Yum! Your tiramisu looks great." },
{ "gen_lbl_xmasturkey_part01", @"Chop the ingredients
" },
{ "mcr_txt_final_3star_vanillaicecream", "Fantastic job, you perfected cooking \r{x}" },
{ "gen_lbl_gingerbreadhouse_part02", "Make the house parts" },
{ "gen_lbl_sieve", "Sieve" },
{ "gen_lbl_vegetableoil", "Vegetable Oil" },
{ "gen_lbl_hazelnut", "Hazelnut Pieces" },
{ "mcp_txt_gingerbreadhouse_part04", @"For christmas, the house needs a lot of decorations. This will be fun!" },
{ "gen_lbl_meatloafform", "Meatloaf Form" },
{ "gen_lbl_limezest", "Lime Zest " },
{ "gen_lbl_creamcheese", "Cream Cheese " },
{ "gen_lbl_crumbs", "Crumbs" },
{ "gen_lbl_frostingred", "Red Frosting" },
{ "gen_lbl_cookbook_favourites", "Sara's Favourites" },
{ "mcp_txt_dipsandnachos_part02", @"We need a lot of ingredients for the salsa!" },
{ "mcr_txt_final_3star_chickenlasagne", "Delish! You mastered the art of lasagna!" },
{ "gen_lbl_cookbook_xmas", "Sara's Christmas Meals" },
{ "gen_lbl_cookiecutters", "Cookie Cutters" },
{ "gen_lbl_greenchilli", "Green Chilli" },
{ "gen_lbl_saltnpepper", "Salt + Pepper" },
{ "gen_lbl_sievedtomatoes", "Sieved Tomatoes" },
{ "mro_txt_sugarcookies", "I just got this cookie recipe from my mum... we should try it out!" },
{ "mm_btn_options", "Options" },
{ "gen_lbl_darkmolasses", "Dark Molasses" },
{ "gen_lbl_bakingsheet", "Baking Sheet" },
{ "gen_lbl_chocolatemoussecake_part02", "Make chocolate cream" },
{ "mro_txt_fruitsmoothie", "I know just the drink for hot summers! Let's make fresh smoothies!" },
{ "gen_lbl_cupcakepaper", "Cupcake Paper" },
{ "gen_lbl_chocolatewhitemix", "White Chocolate Cream" },
{ "gen_lbl_jamrolypoly_part03", "Cook the cake" },
{ "gen_lbl_ricedense", "Dense Rice" },
{ "mcp_txt_churros_part01", @"Let´s prepare the churros dough!" },
{ "gen_lbl_cranberrymixture", "Cranberry Mixture" },
{ "gen_lbl_breadcrumbs", "Bread Crumbs" },
{ "gen_lbl_vinegarricemixture", "Rice Vinegar Mixture" },
{ "gen_lbl_garlic", "Garlic" },
{ "mgo_btn_english__united_kingdom_", "UK English" },
{ "mro_txt_xmasdoughnuts", "Doughnuts are so fluffy, let's make some!\r" },
{ "gen_lbl_whippedcream", "Whipped Cream" },
{ "gen_lbl_cookiecutter", "Cookie Cutter" },
{ "mro_txt_risotto", "Learning to make a great risotto is an Italian tradition. Let's have a try!" },
{ "gen_lbl_redvelvetcake_part01", "Prepare the dough" },
{ "gen_lbl_chocolatedip", "Chocolate Dip" },
{ "gen_lbl_meatloaf", "Meatloaf" },
{ "gen_lbl_sultanas", "Sultanas" },
{ "gen_lbl_enchiladas_part01", "Fry the meat" },
{ "mcr_txt_final_2star_dipsandnachos", "Good Job! The Nachos are crunchy and tasty!" },
{ "gen_lbl_chocolate", "Chocolate" },
{ "gen_lbl_pepperblack", "Black Pepper" },
{ "gen_lbl_keylimepie_part03", "Prepare topping" },
{ "gen_lbl_mustard", "Mustard" },
{ "gen_lbl_christmaspuddingdough", "Pudding Dough" },
{ "mcr_txt_final_2star_xmasdinner", "Yum! Your Christmas Dinner looks great." },
{ "gen_lbl_pinatacookies_part04", "Decorate and serve" },
{ "mro_txt_cherrycupcake", "I know the best Cherry Cupcakes, let me show you how to make them!" },
{ "gen_lbl_xmasbiscuits_part04", @"Decorate the cookies
" },
{ "mcp_txt_tiramisu_part01", @"Ok, for the first ingredient we need some instant coffee." },
{ "mcr_txt_final_3star_macaroons", "Fantastic job, you perfected cooking \r{x}" },
{ "gen_lbl_spaghetti", "Spaghetti" },
{ "mrd_txt_macaroons", @"INGREDIENTS:

For the French Macaroons 
200g confectioner’s sugar
55g pistachios 
55g almonds 
90g egg whites
30g granulated sugar
Vanilla filling

For the Chocolate Macaroons
125g icing sugar
1 tbsp cocoa powder
100g ground almonds
2 medium egg whites
Chocolate filling

For the Strawberry Macaroons
50g ground almonds
140g icing sugar
2 large egg whites
1 tbsp caster sugar
Pink food coloring
3 tbsp strawberry jam

For Decoration:
Colorful sprinkles


INSTRUCTIONS:

Preheat oven to 210F. Line a baking sheet with parchment paper and set it aside.

Strawberry Macaroons
Sift the ground almonds and icing sugar together into a large bowl. Put the egg whites into a separate bowl and beat to soft peaks. Add the caster sugar and beat until glossy. Fold them into the almond and icing sugar mixture, along with a very small amount of the pink food coloring. Mix it until it shows an evenly pink hue. Transfer to pastry bag.

French Macaroons
Put confectioner’s sugar, almonds and pistachios into a blender; Blend the mix until the nuts are finely ground and the mixture is nicely blended. Pour this mixture into a bowl. Beat the egg whites and granulated sugar in a separate bowl, until the mixture forms soft peaks. Then put the grounded nuts and the egg white together; gently fold everything until it’s smooth. Transfer to pastry bag.

Chocolate Macaroons
In a large bowl mix together icing sugar, cocoa powder and ground almonds. Whip the egg white until it forms soft peaks, and then fold it into the dry ingredients. Transfer to pastry bag.

Pipe the batter in small blobs onto the baking sheet. Set aside macaroons for 10 minutes to dry -this is important as it gives the macaroons the correct texture- and place them in the oven. Bake for 12-15 minutes.

Remove macaroons from the oven and cool completely. Pair macaroons of similar size and same kind and spread the correct filling (about 1 and a half teaspoon) onto one side of the macaroons. Top with another half macaroon and press them together gently to form sandwiches. Now garnish them with the colorful sprinkles and your macaroons are ready for serving!
" },
{ "gen_lbl_dough", "Dough" },
{ "mcp_txt_xmaspudding_part01", "First we prepare the vanilla custard. Yummy!\r" },
{ "gen_lbl_chilliconcarne", "Chilli con carne" },
{ "gen_lbl_mixedpeel", "Mixed peel" },
{ "gen_lbl_wait", "Wait " },
{ "gen_lbl_pimientos", "Pimientos" },
{ "gen_lbl_cookbook_italy", "Sara's Italian Food" },
{ "mcr_txt_final_1star_quesadillas", "Good job! You made quesadillas!" },
{ "gen_lbl_olives", "Olives" },
{ "gen_lbl_mashingtool", "*Mashing Tool*" },
{ "mcp_txt_spaghetti_part02", @"Now with the veggies and some beef we can make a great sauce!" },
{ "gen_lbl_sugaryeastmix", "Sugar Yeast Mix" },
{ "mgo_btn_dutch", "Dutch" },
{ "mcp_txt_tiramisu_part04", @"Nearly finished, after some freezing it will be ready to serve!" },
{ "mcp_txt_chilliconcarne_part01", @"Cutting the ingredients is half the battle." },
{ "gen_lbl_mascarpone", "Mascarpone" },
{ "mcp_btn_options", "Options" },
{ "gen_lbl_soysauce", "Soy Sauce" },
{ "gen_lbl_tortillas", "Tortillas" },
{ "mcp_txt_vanillaicecream_part03", @"Now we should finish the ice cream and freeze it. " },
{ "mro_txt_chilliconcarne", "Let´s make a hot and spicy Chili!" },
{ "mcp_txt_sugarcookies_part01", @"This recipe is top secret! Let's start with the dough." },
{ "gen_lbl_brownie", "Brownie" },
{ "mcr_txt_final_2star_chocolatemoussecake", "Great job, you have finished making \r{x}" },
{ "gen_lbl_platelarge", "Large Plate" },
{ "gen_lbl_peas", "Peas" },
{ "mcr_txt_final_3star_risotto", "Delish! You mastered the art of risotto!" },
{ "gen_lbl_cakeroll", "Cake Roll" },
{ "gen_lbl_vanillaicecream", "Vanilla Ice Cream" },
{ "gen_lbl_brownies_part01", "Make chocolate mixture" },
{ "gen_lbl_pizzatricolore_part03", "Decorate the pizza" },
{ "gen_lbl_brownies_part03", "Bake the mixture" },
{ "mcp_txt_chocolatemoussecake_part02", @"Now we need to make the tasty chocolate cream for our cake." },
{ "gen_btn_no", "No" },
{ "gen_lbl_sourcream", "Sour Cream" },
{ "mcr_txt_final_2star_xmasdoughnuts", "Yum! Your Christmas Doughnuts look great." },
{ "mrd_txt_gingerbreadhouse", @"INGREDIENTS:

For Gingerbread Dough:
6 cups all-purpose flour
1/2 tsp baking powder
4 tsps ground ginger
4 tsps ground cinnamon
1/2 tsp ground cloves 
1/2 tsp salt
1-1/2 sticks butter, softened
1-1/2 cups light brown sugar
2 large eggs
1 cup dark molasses
1 tbsp water

For Assembling:
Royal Icing

For Windows And Door:
Colorful gumdrops Mini colorful candies Candy cane for back wall Candy Christmas wreath

For Roof And Chimney:
Mini colorful candies  Colorful gumdrops Peppermint candies

INSTRUCTIONS:

To make gingerbread dough, in a large bowl add flour, baking powder, ground ginger, ground cinnamon, ground cloves, salt and mix together well and set aside. In another mixing bowl beat butter and brown sugar until light and fluffy. Add eggs, dark molasses, and water and beat until well combined. Add half of the flour mixture into the molasses mixture and beat until well blended and smooth. Stir in the remaining flour and knead until dough forms ball. Cover dough with plastic wrap and refrigerate for at least two hours.To create and cut out gingerbread house pattern pieces, line baking tray with parchment paper.  

Cut dough in a half. Place one dough piece on cutting board and spread little flour over dough. Use a rolling pin and roll out dough to about 1/4-inch thick in size and into rectangle shape. Use cookie cutters and cut out two pentagons to make front and back walls and two rectangles to make side walls of the house. Now roll second piece of the dough to about 1/4-inch thick in size and into rectangle shape. Then use cookie cutters and cut out two rectangles, two small triangles and one rectangle to make roof and chimney of the house. Place house pattern pieces on the baking tray.

To bake gingerbread house pattern pieces, place baking tray in the oven and bake for 15 minutes at 350F. Remove baking tray from the oven and leave it to cool for 15 minutes and then place it on the wire rack to cool completely.
To assemble gingerbread house, place 14-inch round cardboard base on the work surface. Spread royal icing onto a cardboard base, creating """"snow-covered"""" landscape. Join four walls (front, back and side walls) together and creating a standing structure of the four walls with no roof. 

Apply bead of royal icing along inside and outside of each joint to make structure stronger and don't leave any gaps between the walls. Apply bead of royal icing along top edges of the four walls and set two roof pieces in place. You may need to hold the roof sections in place for several minutes, to make sure that a strong bond is formed. When roof pieces are stable, apply an additional bead of royal icing along the roof edges for more strength. Apply bead of royal icing over roof and attach the chimney pieces. Let the house stand for at least 3 hours before decorating.  

To decorate gingerbread house, using palette knife coat the roof with a thick layer of royal icing. Using royal icing pastry bag, decorate wavy or straight lines on the roof and place mini colored candies in between wavy lines. Attach peppermint candies on the roof peak. Attach mini colorful candies and colorful gumdrops on the chimney. Using royal icing pastry bag, design windows on all three sides of the house with lattice pattern and snow design in the bottoms. Attach colorful gumdrops on the sides of windows. Outline front door and fill in with royal icing. Attach mini colorful candies around side of  door and place one candy for doorknob. Attach candy Christmas wreath above door. Attach candy cane on back wall with royal icing. Attach colorful gumdrops to front and back eaves of house. Attach green jelly spearmint leaves around the base of house for bushes. Attach colorful jelly rings and mini candies alternatively around the base of house for fence. Stand Christmas tree and gingerbread man cookie near the house.
Your Gingerbread house is ready!" },
{ "mcr_txt_part_2star_01", "Excellent, you are doing great!" },
{ "gen_lbl_xmasdoughnuts_part04", @"Decorate and serve
" },
{ "gen_lbl_fruitsmoothie_part02", "Peach smoothie" },
{ "gen_lbl_cookiedough", "Cookie Dough" },
{ "gen_lbl_bbqchicken_part02", "Cook the chicken" },
{ "mrs_lbl_scrolltutorial", "Please swipe to see more recipes." },
{ "mcp_txt_xmasdoughnuts_part01", "We begin with preparing the doughnut dough.\r" },
{ "gen_lbl_homemadepizza_part04", "Bake the pizza" },
{ "gen_lbl_redvelvetcake_part02", "Finish the dough" },
{ "mcp_txt_xmasturkey_part01", "The first step always consists of chopping of the ingredients.\r" },
{ "mcr_txt_final_3star_pinatacookies", "Delish! You mastered the art of pinata cookies!" },
{ "gen_lbl_kiwi", "Kiwi" },
{ "mcr_txt_final_1star_enchiladas", "Good job! You made enchiladas!" },
{ "mcp_txt_californiarolls_part02", @"Now we prepare more sushi ingredients." },
{ "gen_lbl_dipsandnachos_part01", "Prepare the guacamole" },
{ "gen_lbl_cookbook_sweets", "Sara's Sweets" },
{ "gen_lbl_crabstick", "Crab Stick" },
{ "gen_lbl_dipsandnachos_part03", "Create the nachos" },
{ "mcp_txt_redvelvetcake_part04", @"Finally the cake needs some decoration. This will be fun!" },
{ "mcp_txt_chilliconcarne_part02", @"Yummy! This mix already smells delicious." },
{ "mrd_txt_xmasdoughnuts", @"INGREDIENTS

1 Cup of Milk
3 tbsp. unsalted butter, melted
2 large eggs
2 tsp vanilla extract (flavor of choice)
3/4 tsp salt
2 tsp baking powder
1 cup powdered (Confectioners) sugar
2-1/2 cups all purpose flour

For the icing:
2 cups powdered sugar
4 tsp milk
4 tsp light corn syrup

For the decoration:
Sprinkles 
Chocolate crumps
Cashew nuts

INSTRUCTIONS

In a large bowl take milk, butter, eggs, vanilla extract, salt, baking powder and powdered sugar, mix until smooth. Add flour; beat it to make it smooth. Cover bowl with plastic wrap and place in refrigerator for at least one hour. Preheat oven to 350F. Take the dough on a board roll the roller just once over it, use the doughnut maker to create a few doughnut shapes. Place them in the oven for  20 min. Remove them from the oven and cool completely before icing.

Place 1/4 cup powdered sugar into 4 bowls, Add 1 tsp milk and corn syrup to each bowl. Stir together until you have a spread-able icing (not runny). Add additional milk or sugar until you reach desired consistency. Tint each bowl with food coloring. Spread icing over each cookie and place on cookie rack to harden. Top the cookies with some sprinkles or some cashew nuts, while icing is wet." },
{ "gen_lbl_grilledchicken", "Grilled Chicken" },
{ "mcp_txt_spaghetti_part01", @"First we need to cut some vegetables for the sauce. " },
{ "mrd_txt_quesadillas", @"INGREDIENTS:

4 flour tortillas
75 g grated cheddar cheese 
2 tbsp olive oil 
2 chicken pieces, sliced in
 half horizontally
Sliced mushrooms
Onion sliced 
Black olives, sliced
Fresh tomato, diced
Lettuce chopped
Salt & pepper


INSTRUCTIONS:

Place a pan over a medium heat. Drizzle a little olive oil into the pan and add a tortilla shell. Now, sprinkle a little cheese over the tortilla, Add the chicken, spreading it over the melting cheese. Next, add the tomatoes slice, onion slice, mushroom slice, black olives slice, lettuce and add a little more cheese. Season with salt and pepper and finally, place the second tortilla shell on the top. 

Cover the pan with a lid and allow it to cook for 10 minutes, turn the quesadilla carefully and add a little more oil to the pan. Allow it to cook for 10 minutes and remove from the heat. Place your quesadilla on a plate and cut it first into wedges. Serve with salsa and guacamole. " },
{ "gen_lbl_flourcinnamongingermix", "Flour cinnamon ginger mix" },
{ "gen_lbl_xmasturkey_part02", @"Mix the ingredients
" },
{ "mcp_txt_gingerbreadhouse_part03", @"Become your own architect and assemble the gingerbread house." },
{ "gen_lbl_liquidbutter", "Molten Butter" },
{ "gen_lbl_onionsalt", "Onion Salt" },
{ "gen_lbl_chickenlasagne_part02", "Prepare lasagna" },
{ "ui_waitingtimer", "Wait " },
{ "mcr_txt_final_1star_sugarcookies", "Well done, you have finished cooking \r{x}" },
{ "gen_lbl_icingbagempty", "Empty Icing Bag " },
{ "mcp_txt_pizzatricolore_part03", @"Cheese  is the most important part of every pizza, don´t you think?" },
{ "mgo_btn_musicoff", "Music off" },
{ "gen_lbl_strawberryjam", "Strawberry Jam " },
{ "gen_lbl_tinfoil", "Tin Foil" },
{ "gen_lbl_almondvanillaextract", "Almond + Vanilla Extract" },
{ "gen_lbl_cookieunbaked", "Unbaked Cookie" },
{ "gen_lbl_juiceorange", "Orange Juice" },
{ "gen_lbl_avocado", "Avocado" },
{ "mcp_txt_gingerbreadhouse_part01", @"The dough will be a bit tricky, but I am sure you will be able to make it!" },
{ "mrs_lbl_locked", "Locked" },
{ "gen_lbl_choppedalmonds", "Chopped Almonds" },
{ "gen_lbl_paletteknife", "Palette Knife" },
{ "gen_lbl_candycanes", "Candy Canes" },
{ "gen_lbl_homemadepizza_part01", "Prepare the topping" },
{ "gen_lbl_homemadepizza", "Homemade Pizza" },
{ "mcp_txt_brownies_part04", @"Now we only need to decorate and serve our brownies!" },
{ "gen_lbl_californiarolls_part02", "Prepare ingredients" },
{ "mrd_txt_redvelvetcake", @"INGREDIENTS:

2 cups flour
1 tsp salt
2 tsp cocoa powder
2 oz beet juice
2 sticks unsalted butter
1.5 cups sugar
2 eggs
1 cup buttermilk
3 tsp vanilla extract
1 tsp baking soda
1 tsp white vinegar
½ cup cream cheese softened
2 cups confectioners sugar


INSTRUCTIONS:

Preheat the oven at 350 F. Lightly oil and flour round cake pan. Then mix together flour and salt in a bowl. Then in another mixing bowl add the cocoa powder, beet juice and mix together to prepare cocoa paste. In a large bowl add the butter, sugar and beat lightly (about 2-3 minutes). Add the eggs, one at a time, beating well after each addition. Add the flour mixture (prepared above), buttermilk, vanilla, cocoa paste (prepared above) and mix all together then add vinegar, baking soda and beat well. Place the cake dough into the round cake pan and bake the cake approximately 30 minutes in preheated oven. 

Once cakes is cooled, frost the cake.  Cream cheese frosting: In a bowl mix cream cheese and butter. Then add the vanilla and  confectioners sugar and beat it well using electric mixer until light and fluffy.

Assemble the cake: With a sharp knife, cut the cake in 3 layers, horizontally on the plate. Using a palette knife or spatula, spread some of the cream cheese frosting over the  top of the base layer of the cake.Carefully set another layer on top and repeat same process. Top with the remaining layer and cover the entire cake with the remaining frosting. Then sprinkle red velvet cake crumbs onto the side wall of the cake. Finally decorate your cake with the cream cheese frosting cone and red velvet crumbs. 

Your Red Velvet Cake is ready to serve!
" },
{ "gen_lbl_jamrolypoly", "Jam Roly Poly" },
{ "mm_txt_sarawelcome_01", "Welcome to Sara's Cooking Class. Let's cook something together!" },
{ "time_minutes", "minutes" },
{ "gen_lbl_christmaspudding", "Christmas Pudding" },
{ "gen_lbl_crackers", "Crackers" },
{ "gen_lbl_glass", "Glass" },
{ "gen_lbl_marzipan", "Marzipan" },
{ "gen_lbl_juicelemon", "Lemon Juice" },
{ "gen_lbl_freezer", "Freezer" },
{ "mgo_btn_portuguese", "Portuguese" },
{ "gen_lbl_foodcolor", "Food Color" },
{ "gen_lbl_xmaspudding", "Christmas Pudding" },
{ "gen_lbl_housepieces", "House Parts" },
{ "mcp_txt_chocolatemoussecake_part03", @"With the chocolate cream we can now prepare the filling." },
{ "moc_txt_credits", "Credits" },
{ "mcr_txt_final_1star_tiramisu", "Good job! You made tiramisu!" },
{ "gen_lbl_berrysmoothie", "Berry Smoothie" },
{ "gen_lbl_keylimepie_part04", "Decorate pie" },
{ "gen_lbl_sushirolls", "Sushi Rolls" },
{ "gen_lbl_parsley", "Parsley" },
{ "gen_lbl_macaroonfrench", "French Macaroon" },
{ "gen_lbl_walnuts", "Walnuts" },
{ "gen_lbl_mistletoe", "Mistle Toe" },
{ "mcr_txt_final_2star_xmasturkey", "Yum! Your Christmas Turkey looks great." },
{ "mcp_txt_xmasdinner_part03", "I know how to make fluffy baked potatoes, let me show you!\r" },
{ "gen_lbl_smarties", "Smarties" },
{ "gen_lbl_pepper", "Pepper" },
{ "gen_lbl_dipper", "Dipper" },
{ "gen_lbl_soymilk", "Soy Milk" },
{ "mcp_txt_redvelvetcake_part02", @"The dough is not yet finished, it needs some more ingredients." },
{ "mcp_txt_xmasbiscuits_part02", "We can finish the dough now. Let's make sure we knead it enough!\r" },
{ "gen_lbl_macaroons_part02", "French Macaroons" },
{ "gen_lbl_brownies", "Brownies" },
{ "mgo_btn_guideoff", "Marker Off" },
{ "mcr_txt_final_1star_chocolatemoussecake", "Well done, you have finished cooking \r{x}" },
{ "gen_lbl_xmasturkey_part04", @"Roast the turkey
" },
{ "gen_lbl_turkey", "Turkey" },
{ "gen_lbl_instantcoffee", "Instant Coffee" },
{ "gen_lbl_frosting", "Frosting" },
{ "gen_lbl_sugar", "Sugar" },
{ "gen_lbl_tiramisu_part01", "Prepare coffee" },
{ "gen_lbl_chocolatemoussecake_part03", "Prepare filling" },
{ "gen_lbl_peachdices", "Diced Peach" },
{ "gen_lbl_egg", "Egg" },
{ "mcp_txt_macaroons_part01", @"We should start with the ingredients for the strawberry macaroons." },
{ "gen_lbl_cookbook_mexican", "Sara's Mexican Food" },
{ "mcp_txt_sugarcookies_part02", @"Use cookie cutters to stamp out the cookies." },
{ "gen_lbl_pizzatricolore_part01", "Cut the ingredients" },
{ "gen_lbl_ketchup", "Ketchup" },
{ "gen_lbl_sprinkleschocolate", "Chocolate Sprinkles" },
{ "mcp_txt_quesadillas_part04", @"This is looking delicious, now we only need to serve it!" },
{ "gen_lbl_potatohalves", "Potato Halves" },
{ "gen_lbl_gelatin", "Gelatin" },
{ "gen_lbl_peach", "Peach" },
{ "mrd_txt_spaghetti", @"INGREDIENTS:

250 g minced lean beef
60 ml olive oil
6 slices of bacon, chopped
1 onion, finely chopped
2 carrots, finely diced
3 garlic cloves, minced
2 celery stalks, finely diced
400 g tin of crushed tomatoes
200 g tomato purée
120 ml red wine
1 tsp oregano
2 tbsp parsley, chopped
salt and pepper
500 g spaghetti
1 tbsp olive oil


INSTRUCTIONS:


Place a pan under a heat and warm through, then add the olive oil and the bacon bits. Stir it well. Start to add the beef stirring each time to break the meat up and help it brown. Allow it to cook for a few minutes. When the meat is thoroughly cooked then add the onion, carrots, celery and garlic. Combine well and let it all cook for a few minutes, stirring occasionally. Add the tomato puree, red wine, crushed tomatoes, season with oregano, salt and pepper. All combine together well and cook for a 5 minutes. 

Season a pan of boiling water with salt and add the spaghetti. Very gently push it down into the water, add 1 tbsp of olive oil, stir it and cook it for 7 - 10 minutes. 

Drain the spaghetti and place in the serving plate. Then add meat sauce over spaghetti and garnish with parsely. Serve hot." },
{ "mgo_btn_spanish", "Espagnol" },
{ "mcp_txt_chocolatemoussecake_part01", @"First, we need to prepare the crust - it's made from cookies!" },
{ "mcr_txt_final_2star_01", "Great job, you have finished making \r{x}" },
{ "mgo_btn_english", "English" },
{ "gen_lbl_chilliconcarne_part03", "Add some spice" },
{ "mgo_btn_russian", "Russian" },
{ "gen_lbl_dipsandnachos_part02", "Prepare the salsa" },
{ "gen_lbl_lid", "Lid" },
{ "gen_lbl_enchiladas_part03", "Fill the enchiladas" },
{ "gen_lbl_spaghetti_part03", "Make pasta" },
{ "gen_lbl_scallions", "Scallions" },
{ "mcr_txt_part_1star_03", "Remarkable, now you've got it!" },
{ "gen_lbl_ricotta", "Ricotta" },
{ "mcp_txt_homemadepizza_part01", @"Let’s prepare the topping, cut some vegetables... but be careful!" },
{ "mcr_txt_final_1star_spaghetti", "Good job! You made spaghetti!" },
{ "gen_lbl_chocolatemoussecake", "Chocolate Mousse Cake" },
{ "gen_lbl_quesadillas", "Quesadilla" },
{ "mcr_txt_final_1star_chilliconcarne", "Good job! You made chilli con carne!" },
{ "mcr_txt_final_1star_redvelvetcake", "Well done, you have finished cooking \r{x}" },
{ "gen_lbl_rice", "Rice" },
{ "gen_lbl_avocadolemonmixture", "Avocado-Lemon Mixture" },
{ "mro_txt_bbqchicken", "Spicy chicken... you will love it, let's prepare a dish!" },
{ "mcp_txt_fruitsmoothie_part03", @"Peach is nice, but the berry smoothie will be even better!" },
{ "gen_lbl_xmasdinner_part01", @"Meatloaf
" },
{ "gen_lbl_choclatewhitemix", "White Chocolatemix" },
{ "gen_lbl_pizzacrust", "Pizza Crust" },
{ "mcp_hdr_options", "Options" },
{ "mcp_txt_xmasbiscuits_part03", "Now comes the fun part: Cut out the cookies! And nibble the dough...\r" },
{ "mcp_txt_californiarolls_part04", @"Wonderful, now we only need to arrange the sushi pieces nicely." },
{ "gen_btn_facebook", "Like me!" },
{ "mcr_txt_final_2star_xmasbiscuits", "Yum! Your Christmas Biscuits look great." },
{ "gen_lbl_cherry", "Cherry" },
{ "gen_lbl_xmasdoughnuts_part03", @"Prepare the icing
" },
{ "mro_txt_pizzatricolore", "My favourite 3 colours for my favourite Pizza!" },
{ "mgo_btn_resetpurchase", "Restore" },
{ "gen_lbl_californiarolls", "California Rolls" },
{ "gen_lbl_pot", "Pot" },
{ "mcp_txt_vanillaicecream_part04", @"Wonderful, now we only need to decorate and serve the ice cream!" },
{ "gen_lbl_oil", "Oil" },
{ "mcr_txt_final_1star_homemadepizza", "Well done, you have finished cooking \r{x}" },
{ "gen_lbl_stock", "Stock" },
{ "mcp_txt_xmasbiscuits_part04", "Finally, we only need to bake and decorate the cookies!\r" },
{ "gen_lbl_frostinggreen", "Green Frosting" },
{ "mcp_txt_churros_part02", @"The icing bag needs to be filled with the churros dough." },
{ "gen_lbl_buiscuit", "Ladyfinger cookies" },
{ "gen_lbl_vanillaicecream_part04", "Decorate and serve" },
{ "gen_lbl_icingbag", "Icing Bag " },
{ "gen_lbl_brownies_part02", "Mix the ingredients" },
{ "mcp_txt_homemadepizza_part03", @"All is prepared, now we have to put the ingredients together." },
{ "gen_lbl_scoop", "Scoop" },
{ "gen_lbl_juicecherry", "Cherry Juice" },
{ "mcp_txt_fruitsmoothie_part04", @"Finally we prepare a mixed smoothie, then serve them all together!" },
{ "gen_lbl_pinatacookies_part02", "Finish the dough" },
{ "gen_lbl_californiarolls_part01", "Make the rice" },
{ "gen_lbl_tray", "Tray" },
{ "gen_lbl_xmasdinner", "Christmas Dinner" },
{ "gen_lbl_greenolives", "Green Olives" },
{ "mcr_txt_final_3star_spaghetti", "Delish! You mastered the art of spaghetti!" },
{ "mcp_txt_xmasdinner_part04", "Now we only need to put everything together and serve dinner to our friends!\r" },
{ "gen_lbl_greenpeas", "Green Peas" },
{ "gen_lbl_xmasdinner_part03", @"Baked potatoes
" },
{ "pc_txt_warningleave", "Do you really want to abort cooking and go back to the menu?\n" },
{ "mcp_txt_chocolatemoussecake_part04", @"Finally, we need to decorate it so it looks all yummy!" },
{ "gen_lbl_gelato_part01", "Prepare ice cream" },
{ "mcr_txt_final_1star_brownies", "Well done, you have finished cooking \r{x}" },
{ "mcr_txt_final_2star_fruitsmoothie", "Great job, you have finished making \r{x}" },
{ "gen_lbl_bowlsmall", "Small Bowl" },
{ "gen_lbl_eggs", "Eggs" },
{ "mcp_txt_xmasdoughnuts_part04", "Now all there is left to do is to decorate the cookies - and enjoy!\r" },
{ "gen_lbl_cream", "Cream" },
{ "gen_lbl_cardboardplate", "Cardboard Plate" },
{ "gen_lbl_cranberries", "Cranberries" },
{ "mgp_btn_soundon", "Sound on" },
{ "gen_lbl_basilleaves", "Basil Leaves" },
{ "gen_lbl_bakingpowder", "Baking Powder" },
{ "mcr_txt_final_3star_chilliconcarne", "Delish! You mastered the art of Chili Con Carne!" },
{ "gen_lbl_chocolatemoussecake_part01", "Prepare crust" },
{ "gen_lbl_macaroons_part04", "Baking the Macaroons" },
{ "gen_lbl_jellyrings", "Jelly Rings" },
{ "gen_lbl_nachos", "Nachos" },
{ "mcr_txt_final_3star_keylimepie", "Fantastic job, you perfected cooking \r{x}" },
{ "gen_lbl_crustbaked", "Baked Crust" },
{ "gen_lbl_brownsugar", "Brown Sugar" },
{ "gen_lbl_chocolatefilling", "Chocolate Filling" },
{ "mcr_txt_final_3star_01", "Fantastic job, you perfected cooking \r{x}" },
{ "mcp_txt_bbqchicken_part01", @"A BBQ has to be really spicy, we should start with flavoring the meat." },
{ "gen_lbl_risotto_part02", "Cook the rice" },
{ "mgo_btn_polish", "Polski" },
{ "gen_lbl_pinatacookies_part01", "Prepare the dough" },
{ "mcp_txt_dipsandnachos_part03", @"Nachos are crunchy chips made of Tortillas." },
{ "gen_lbl_cornsyrup", "Corn Syrup" },
{ "gen_lbl_sugarcookies_part01", "Prepare the dough" },
{ "mrd_txt_chocolatemoussecake", @"INGREDIENTS:

15 sandwich cookies
4 table spoons melted butter
12 oz milk chocolate
4 oz cream cheese
Heavy cream
1 tsp gelatin
17 oval milano cookies
Sliced berries
Chocolate chips
Vanilla syrup
Water


INSTRUCTIONS:

To prepare the crust, crush sandwich cookies along with melted butter to make it a smooth mixture and press it to the bottom of 9 inch round shaped pan. Arrange the milano cookies around the pan as shown in the game.
To prepare filling, use a double bottomed vessel. Mix sliced white chocolate, cream cheese, heavy cream and gelatin and heat them together till it turns to a smooth paste. Finally add vanilla and mix it. Allow the filling to cool down to room temperature.
In a blender beat heavy cream. Mix the heavy cream to the filling and fold the contents until they mix evenly. Pour the mixture to the pan and refrigerate it for 4 hours. Finally top it with heavy cream, berries and chocolate chips.
" },
{ "gen_lbl_pinatacookies_part03", "Bake the cookies" },
{ "gen_lbl_string", "String" },
{ "gen_lbl_fullversion", "Full Version" },
{ "mcp_txt_enchiladas_part01", @"The meat needs to be well done. Please be careful with the hot oil." },
{ "mcr_txt_final_2star_cherrycupcake", "Great job, you have finished making \r{x}" },
{ "mcp_txt_jamrolypoly_part03", @"Now we can finish the cake and cook it. This is my favorite part!" },
{ "mrd_txt_tiramisu", @"INGREDIENTS:

1 pound mascarpone cheese
5 egg yolks
2 packages ladyfinger cookies
3/4 cup white sugar
1/4 cup strong brewed coffee
3/4 tbsp unsweetened cocoa powder


INSTRUCTIONS:

Prepare strong brewed coffee using coffee maker and let it cool down in a bowl. In a medium saucepan, mix egg yolks and sugar properly. Whip mascarpone into yolk mixture till soft. Take 7x11 inch dish for final tiramisu preparation.

Dip the ladyfingers one by one and arrange them at the bottom of the dish.
Spread half of mascarpone cheese mixture over ladyfinger cookies followed by sprinkling of cocoa over them.

Dip ladyfinger cookies one by one again and arrange them over the cocoa.
Spread mascarpone cheese mixture over ladyfinger cookies followed by sprinkling of cocoa over them. Top the tiramisu with chocochips if you like. Cover it and place into refrigerator for 4 to 6 hours or until set." },
{ "gen_lbl_xmasbiscuits_part02", @"Prepare the dough
" },
{ "gen_lbl_choppedgreenpepper", "Chopped Green Pepper" },
{ "gen_lbl_walnut", "Walnuts" },
{ "mcr_txt_final_2star_quesadillas", "Yum! Your quesadillas looks great." },
{ "mcp_txt_homemadepizza_part02", @"Ok, the chicken must be marinated. Let's do this first." },
{ "mcp_txt_risotto_part01", @"Ok, first we need to prepare some ingredients." },
{ "gen_lbl_quesadillas_part01", "Cut vegetables" },
{ "mcr_txt_part_1star_02", "Nicely done, keep up the good work!" },
{ "mcr_txt_final_1star_churros", "Good job! You made churros!" },
    };
    }
}
