<?xml version="1.0" encoding="UTF-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="UTF-8"/>
  <xsl:template match="/">
    <html>
      <head>
        <link rel="stylesheet" type="text/css" href="layout.css"/>
        <title>審査結果通知書（競争参加資格確認申請書提出者用）(非選抜)</title>
      </head>
      <body>
        <h1>審査結果通知書（競争参加資格確認申請書提出者用）(非選抜)</h1>
        <table>
          <xsl:for-each select="//*[not(*)]">
            <tr><th><xsl:value-of select="name()"/></th><td><xsl:value-of select="."/></td></tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
