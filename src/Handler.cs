/*
 * Handler: an operator of the TemplateEngine, kept by name in its handler table and run on the
 * engine.
 */
internal delegate void Handler(TemplateEngine engine);
